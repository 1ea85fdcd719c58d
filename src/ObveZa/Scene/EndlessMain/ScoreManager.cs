/*
 * Raises the score with time while the character is not in End and shows its integer part on
 * countLabel; the label is also filled once in Start.
 */
using UnityEngine;
using ObveZa.Basic;
using ObveZa.Scene.Main;

namespace ObveZa.Scene.EndlessMain
{
	public class ScoreManager : UnityEngine.MonoBehaviour {
		public Character character;
		public float score;
		public float scoreCount;
		public float scoreSpeed;
		public UILabel countLabel;
		void Start () {
			countLabel.text = ((int)score).ToString();
		}
		void Update () {
			ScoreCount();
		}
		void ScoreCount(){
			if(character == null || character.mode == Character.Mode.End) return;
			// Adds scoreCount / scoreSpeed per second; scoreCount 10 and scoreSpeed 2 give 5
			// points a second.
			score += (scoreCount * Time.deltaTime / scoreSpeed);
			countLabel.text = ((int)score).ToString();
		}
	}
}
