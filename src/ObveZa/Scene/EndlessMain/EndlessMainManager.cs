/*
 * Runs the endless scene in two modes, Play and Result. While playing it accumulates playTime and
 * watches the character. On the first frame the character is in End, it switches to Result, posts
 * the score and play data to the server, stores the score locally, and shows the result screen
 * with whether it was a new record. Pause hides center and shows the pause panel, which restores
 * center when it closes.
 */
using UnityEngine;
using ObveZa.Basic;
using ObveZa.Scene.Main;

namespace ObveZa.Scene.EndlessMain
{
	public class EndlessMainManager : UnityEngine.MonoBehaviour {
		public enum Mode{
			Play,
			Result
		};
		public Mode mode;
		public Character character;
		public ScoreManager score;
		public ResultManager result;
		public float playTime;
		public Pause pause;
		public UISprite groundSprit;
		public UnityEngine.GameObject center;
		void Start () {
		}
		void Update () {
			switch(mode){
			case Mode.Play:
				playTime += Time.deltaTime;
				Play();
				break;
			case Mode.Result:
				Result();
				break;
			}
		}
		void Play(){
			if(character.mode == Character.Mode.End){
				// The mode changes before Save, so this block runs once per game.
				mode = Mode.Result;
				Save();
				// SaveEndlessData's boolean result becomes Show's isNew, which picks the result
				// title.
				result.Show(SaveAndLoad.SaveEndlessData(1,(int)score.score));
			}
		}
		void Result(){
		}
		void Pause(){
			center.SetActive(false);
			pause.gameObject.SetActive(true);
		}
		void Save(){
			DatabaseServerManager.AdView(DatabaseServerManager.Type.ResultAutoInterstitialAd);
			// The operations are started here and not awaited; both requests have no callbacks.
			ObveZa.Scene.EndlessRanking.EndlessRankingManager.InsertUserScore((int)score.score).Start();
			ObveZa.Scene.Main.Service.InsertUserAction(null,null,SaveAndLoad.GetUserData().deviceId,4,1,(int)playTime,(int)score.score,0,0,0,SaveAndLoad.GetApplicationVersion()).Start();
		}
	}
}
