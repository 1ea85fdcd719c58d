/*
 * Moves its object's local position by value over length seconds. The last frame's step is cut so
 * time lands on length: 240 over 0.3 seconds at 0.1-second frames adds 80 three times. Reset
 * zeroes time but doesn't move the object back.
 */
using UnityEngine;

namespace ObveZa.Basic{
	// ローカル座標を length 秒かけて value だけ動かす.
	public class SimpleAnimation : UnityEngine.MonoBehaviour {
		public Vector3 value;
		public float length = 1f;
		public float time;
		public bool playOnEnable;
		public System.Action finish;
		bool isPlay;
		public bool IsFinish{
			get{ return time >= length; }
		}
		void OnEnable(){
			if(playOnEnable) Play();
		}
		void Update(){
			if(!isPlay) return;
			float step = Mathf.Min(Time.deltaTime, length - time);
			transform.localPosition = transform.localPosition + value * (step / length);
			time += step;
			if(IsFinish){
				isPlay = false;
				if(finish != null) finish();
			}
		}
		public void Play(){
			isPlay = true;
		}
		public void Pause(){
			isPlay = false;
		}
		public void Stop(){
			isPlay = false;
		}
		public void Reset(){
			time = 0;
		}
	}
}
