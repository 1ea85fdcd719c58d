/*
 * Endlessmode ranking screen. Radio buttons switch between local records and server lists for
 * yesterday, today or all time. Each view destroys the rows spawned before, clones the Index
 * template once per entry with a positive score, stacks the clones by distance.y, and grows the
 * background's y scale to fit. Server lists are fetched through JsonManager operations, and
 * completion calls LoadRankingListSuccess, which reads the reply from the stored operation. The
 * static InsertUserScore is also used by the main scene when a game ends, and here when the player
 * changes their name.
 */
using System;
using UnityEngine;
using ObveZa.Basic;
using ObveZa.Scene.Main;
using System.Collections.Generic;
using ObveZa.MonoBehaviour.WWW.Json;

namespace ObveZa.Scene.EndlessRanking
{
	// エンドレスランキング画面.
	public class EndlessRankingManager : UnityEngine.MonoBehaviour {
		// エンドレスランキング画面のネットワーク.
		public class URL{
			public const string InsertUserScore = "http://203.0.113.10:8080/stickman5web/rest/battle/insertUserScore";
			public const string LoadRankingList = "http://203.0.113.10:8080/stickman5web/rest/battle/loadRankingList";
		}
		// エンドレスランキング画面の連動データ.
		public class Post{
			public const string DeviceId = "device_id";
			public const string CountryCode = "country_code";
			public const string ScoreNo = "score_no";
			public const string Period = "period";
			public const string SortType = "sort_type";
			public const string PageNo = "page_no";
			public const string BattleCategory = "battle_category";
			public const string BottleState01 = "bottle_state01";
			public const string BottleState02 = "bottle_state02";
			public const string BottleState03 = "bottle_state03";
			public const string UserValue01 = "user_value01";
		}
		// ランキング呼び出しの期間.
		public enum Type{
			/// <summary>
			/// Values overlap: Private and All are 0, Yesterday and Descending are 2, so the enum
			/// gives both period and sort codes.
			/// </summary>
			Private = 0,	All = 0,
			Today = 1,
			Yesterday = 2,	Descending = 2
		};
		// ランキングの状態.
		public enum Mode{
			Local,
			WorldYesterday,
			WorldToday,
			WorldAll
		}
		public class RankingList{
			public class Index{
				public int rankNo;
				public int point;
				public string userName;
				public string countryCode;
				public string insertTime;
			}
			public Index[] rankList;
		}
		public const string NumberUnit = "th";
		public const string ScoreUnit = "m";
		/// <summary>
		/// Template row cloned for every entry; indexList holds the clones so AllDestroyIndex can
		/// remove them.
		/// </summary>
		public Index index;
		public List<Index> indexList = new List<Index>();
		public UISprite background;
		public Vector3 distance;
		public Message message;
		public JsonOperation operation;
		public Mode mode;
		public RadioButton localRadioBurron;
		public RadioButton worldRadioBurron;
		public RadioButton yesterdayRadioBurron;
		public RadioButton todayRadioBurron;
		public RadioButton allRadioBurron;
		public UIInput name;
		public UIPanel centerPanel;
		/// <summary>
		/// Initial layout state, restored before each rebuild or server load.
		/// </summary>
		Vector3 backgroundInitLocalPosition;
		string oldName;
		Vector4 centerPanelInitClippingRange;
		Vector3 centerPanelInitPosition;
		// ここから.
		void Start () {
			// Captured before OnClickLocalButton, because AllDestroyIndex restores the background
			// to this position.
			backgroundInitLocalPosition = background.gameObject.transform.localPosition;

			OnClickLocalButton();
			// ユーザー名をセットする.
			if(SaveAndLoad.GetUserData() != null && string.IsNullOrEmpty(SaveAndLoad.GetUserData().userName) == false){
				name.text = SaveAndLoad.GetUserData().userName;
			}
			// oldName is set after the stored name is filled in, so ChangeName reacts only to
			// later edits.
			oldName = name.text;
			centerPanelInitClippingRange = centerPanel.clipRange;
			centerPanelInitPosition = centerPanel.gameObject.transform.localPosition;
		}
		// 現在の見ているランキングの種類を変更する.
		void ChangeMode(Mode mode){
			this.mode = mode;
			switch(mode){
			// 自分のスコアを表示.
			case Mode.Local:
				SetLocalScore();
				break;
			// 昨日のスコア表示.
			case Mode.WorldYesterday:
				// Returns the scroll panel to its initial position and clip range before the new
				// list arrives.
				centerPanel.gameObject.transform.localPosition = centerPanelInitPosition;
				centerPanel.clipRange = centerPanelInitClippingRange;
				message.ChangeMode(Message.Mode.Loading);
				// The same handler is passed for success and failure; it checks the operation and
				// the reply itself and falls back to LoadRankingListFailure.
				operation = LoadRankingList(LoadRankingListSuccess,LoadRankingListSuccess,Type.Yesterday);
				operation.Start();
				break;
			// 今日のスコア表示.
			case Mode.WorldToday:
				centerPanel.gameObject.transform.localPosition = centerPanelInitPosition;
				centerPanel.clipRange = centerPanelInitClippingRange;
				message.ChangeMode(Message.Mode.Loading);
				operation = LoadRankingList(LoadRankingListSuccess,LoadRankingListSuccess,Type.Today);
				operation.Start();
				break;
			// 全体のスコア表示.
			case Mode.WorldAll:
				centerPanel.gameObject.transform.localPosition = centerPanelInitPosition;
				centerPanel.clipRange = centerPanelInitClippingRange;
				message.ChangeMode(Message.Mode.Loading);
				// All time uses Type.Private, whose value 0 equals All.
				operation = LoadRankingList(LoadRankingListSuccess,LoadRankingListSuccess,Type.Private);
				operation.Start();
				break;
			}
		}
		// ランキングリストを取得.
		public static JsonOperation LoadRankingList(Action success,Action failure,Type period){
			// Sends the period and the sort type Descending as integers, with the device id taken
			// from saved user data.
			return LoadRankingList(success,failure,SaveAndLoad.GetUserData().deviceId,Type.Private.ToString().ToLower(),(int)period,(int)Type.Descending);
		}
		// ランキングリストを取得.
		public static JsonOperation LoadRankingList(Action success,Action failure,string deviceId,string countryCode,int period,int sortType){
			// Fields go in as alternating name and value pairs. The operation is returned
			// unstarted, so callers must call Start.
			return JsonManager.Create(URL.LoadRankingList,
			                          success,  failure,
			                          Post.DeviceId,deviceId
			                          ,Post.CountryCode,countryCode
			                          ,Post.Period,period.ToString()
			                          ,Post.SortType,sortType.ToString());
		}
		// 自分のスコアを表示する.
		void SetLocalScore(){
			message.ChangeMode(Message.Mode.None);
			SaveAndLoad.EndlessData data = SaveAndLoad.LoadEndlessData();
			SaveAndLoad.EndlessData.Record[] recordList = data.recordList;
			AllDestroyIndex();
			// With no records, the view stays cleared with the background at its reset scale.
			if(recordList == null || recordList.Length == 0) return;
			int rankingCount = 0;
			for(int i=0;i<recordList.Length;i++){
				// Null and non-positive scores are skipped, and ranks count only the rows kept;
				// scores 0, 50, 30 give ranks 1 and 2.
				if(recordList[i] == null || recordList[i].score <= 0) continue;
				rankingCount ++;
				Index clone = ObveZa.Basic.GameObject.Clone(index.gameObject).GetComponent<Index>();
				// A null country becomes empty so ToLower can run; Index then hides the flag.
				if(recordList[i].country == null) recordList[i].country = string.Empty;
				clone.Set(Basic.String.Append(new string[]{rankingCount.ToString(),NumberUnit}),
				          Basic.String.Append(new string[]{recordList[i].score.ToString(),ScoreUnit}),
				          recordList[i].date,
				          recordList[i].name,
				          recordList[i].country,
				          recordList[i].country.ToLower());
				// Rows stack from the template position; with distance.y -60 the third row sits
				// 120 below the first.
				Basic.Transform.SetLocalPositionY(clone.gameObject.transform,clone.gameObject.transform.localPosition.y+distance.y*(rankingCount-1));
				clone.gameObject.name = Basic.String.Append(new string[]{clone.gameObject.name," ",rankingCount.ToString()});
				clone.gameObject.SetActive(true);
				indexList.Add(clone);
				// Each row adds half of its background's y scale plus |distance.y|; a 50 scale and
				// distance -60 add 55 a row.
				Basic.Transform.SetLocalScaleY(background.gameObject.transform,background.gameObject.transform.localScale.y + (clone.background.gameObject.transform.localScale.y + Mathf.Abs(distance.y))*0.5f);
			}
			// Final padding of two gaps: three such rows give 0.001 + 165 + 120 = 285.001.
			Basic.Transform.SetLocalScaleY(background.gameObject.transform,background.gameObject.transform.localScale.y + Mathf.Abs(distance.y)*2);
		}
		// ランキングリストを取得成功.
		void LoadRankingListSuccess(){
			// A reply that arrives after switching to Local is ignored so it cannot replace the
			// local rows.
			if(mode == Mode.Local) return;
			message.ChangeMode(Message.Mode.None);
			if(operation == null){
				LoadRankingListFailure();
				return;
			}
			AllDestroyIndex();
			// A reply that cannot be parsed into RankingList is treated as a network failure.
			RankingList rankingList = operation.GetJson<RankingList>();
			if(rankingList == null){
				LoadRankingListFailure();
				return;
			}
			// An empty list leaves the cleared view with no error message.
			if(Basic.Collection.IsNullOrEmpty(rankingList.rankList)) return;
			int rankingCount = 0;
			for(int i=0;i<rankingList.rankList.Length;i++){
				if(rankingList.rankList[i] == null || rankingList.rankList[i].point <= 0) continue;
				rankingCount ++;
				Index clone = ObveZa.Basic.GameObject.Clone(index.gameObject).GetComponent<Index>();
				if(rankingList.rankList[i].countryCode == null) rankingList.rankList[i].countryCode = string.Empty;
				// Server rows show the server's rankNo instead of a local count.
				clone.Set(Basic.String.Append(new string[]{rankingList.rankList[i].rankNo.ToString(),NumberUnit}),
				          Basic.String.Append(new string[]{rankingList.rankList[i].point.ToString(),ScoreUnit}),
				          rankingList.rankList[i].insertTime,
				          rankingList.rankList[i].userName,
				          rankingList.rankList[i].countryCode,
				          rankingList.rankList[i].countryCode.ToLower());
				Basic.Transform.SetLocalPositionY(clone.gameObject.transform,clone.gameObject.transform.localPosition.y+distance.y*(rankingCount-1));
				clone.gameObject.name = Basic.String.Append(new string[]{clone.gameObject.name," ",rankingCount.ToString()});
				clone.gameObject.SetActive(true);
				indexList.Add(clone);
				Basic.Transform.SetLocalScaleY(background.gameObject.transform,background.gameObject.transform.localScale.y + (clone.background.gameObject.transform.localScale.y + Mathf.Abs(distance.y))*0.5f);
			}
			Basic.Transform.SetLocalScaleY(background.gameObject.transform,background.gameObject.transform.localScale.y + Mathf.Abs(distance.y)*2);
		}
		// ランキングリストを取得失敗.
		void LoadRankingListFailure(){
			message.ChangeMode(Message.Mode.NetworkError);
			AllDestroyIndex();
		}
		// 記録を送信.
		public static ObveZa.MonoBehaviour.WWW.Json.JsonOperation InsertUserScore(int point){
			// No callbacks; the device id comes from saved user data and callers must Start the
			// result.
			return InsertUserScore(null,null,SaveAndLoad.GetUserData().deviceId,point);
		}
		// 記録を送信.
		public static ObveZa.MonoBehaviour.WWW.Json.JsonOperation InsertUserScore(System.Action success,System.Action failure,string deviceId,int point){
			return ObveZa.MonoBehaviour.WWW.Json.JsonManager.Create(
				URL.InsertUserScore,
				success,failure,
				Post.DeviceId,deviceId,
				Post.UserValue01,point.ToString());
		}
		// 生成したプレハブを全て削除.
		void AllDestroyIndex(){
			// Null entries are skipped. The list is then replaced, and the background goes back to
			// a 0.001 y scale and its initial position.
			if(Basic.Collection.IsNullOrEmpty(indexList) == false){
				for(int i=0;i<indexList.Count;i++){
					if(indexList[i] == null) continue;
					Basic.GameObject.Destroy(indexList[i].gameObject);
				}
			}
			indexList = new List<Index>();
			Basic.Transform.SetLocalScaleY(background.gameObject.transform,0.001f);
			background.gameObject.transform.localPosition = backgroundInitLocalPosition;
		}
		void OnClickLocalButton(){
			localRadioBurron.On();
			worldRadioBurron.Off();
			// Period buttons only have their visuals turned off here; OnClickWorldButton later
			// reads their selected flags to reopen the last period.
			yesterdayRadioBurron.OffVisual();
			todayRadioBurron.OffVisual();
			allRadioBurron.OffVisual();
			ChangeMode(Mode.Local);
		}
		void OnClickWorldButton(){
			localRadioBurron.Off();
			worldRadioBurron.On();
			// If no period button is selected, only the two top buttons change and the mode stays
			// as it was.
			if(yesterdayRadioBurron.selected){
				yesterdayRadioBurron.On();
				ChangeMode(Mode.WorldYesterday);
			}
			else if(todayRadioBurron.selected){
				todayRadioBurron.On();
				ChangeMode(Mode.WorldToday);
			}
			else if(allRadioBurron.selected){
				allRadioBurron.On();
				ChangeMode(Mode.WorldAll);
			}
		}
		void OnClickYesterdayButton(){
			localRadioBurron.Off();
			worldRadioBurron.On();
			yesterdayRadioBurron.On();
			todayRadioBurron.Off();
			allRadioBurron.Off();
			ChangeMode(Mode.WorldYesterday);
		}
		void OnClickTodayButton(){
			localRadioBurron.Off();
			worldRadioBurron.On();
			yesterdayRadioBurron.Off();
			todayRadioBurron.On();
			allRadioBurron.Off();
			ChangeMode(Mode.WorldToday);
		}
		void OnClickAllButton(){
			localRadioBurron.Off();
			worldRadioBurron.On();
			yesterdayRadioBurron.Off();
			todayRadioBurron.Off();
			allRadioBurron.On();
			ChangeMode(Mode.WorldAll);
		}
		void ChangeName(){
			// Acts only when the text differs from the last saved name. It stores the new name and
			// resends the first local record's score when that score is positive.
			if(oldName != name.text){
				oldName = name.text;
				SaveAndLoad.UpdateUserStatus(name.text);
				SaveAndLoad.EndlessData data = SaveAndLoad.GetEndlessData();
				if(data != null && ObveZa.Basic.Collection.IsNullOrEmpty(data.recordList) == false && data.recordList[0] != null && data.recordList[0].score > 0){
					InsertUserScore(data.recordList[0].score).Start();
				}
			}
		}
	}
}
