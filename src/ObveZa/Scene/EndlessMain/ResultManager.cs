/*
 * Show sets the title sprite by whether the score is a new record and activates the panel.
 * OnEnable then counts the score label up from 0 over one second with iTween, which calls
 * ScoreCountUpdate by name each step and ScoreCountFinish at the end to write the exact final
 * score.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ObveZa.Basic;

namespace ObveZa.Scene.EndlessMain
{
	public class ResultManager : UnityEngine.MonoBehaviour {
		public UILabel scoreLabel;
		public ScoreManager score;
		public UISprite title;
		public List<string> spriteNames;
		public void Show(bool isNew){
			// spriteNames needs at least two entries: index 1 for a new record, 0 otherwise.
			if(isNew) title.spriteName = spriteNames[1];
			else title.spriteName = spriteNames[0];
			title.MakePixelPerfect();
			gameObject.SetActive(true);
		}
		void OnEnable(){
			Hashtable hashtable = new Hashtable();
			hashtable.Add("from",0);
			hashtable.Add("to",(int)score.score);
			hashtable.Add("time",1f);
			hashtable.Add("onupdate","ScoreCountUpdate");
			hashtable.Add("oncomplete","ScoreCountFinish");
			hashtable.Add("oncompletetarget",gameObject);
			iTween.ValueTo(gameObject,hashtable);
		}
		void ScoreCountUpdate(float value){
			scoreLabel.text = ((int)value).ToString();
		}
		void ScoreCountFinish(){
			scoreLabel.text = ((int)score.score).ToString();
		}
	}
}
