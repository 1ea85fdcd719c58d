/*
 * Spawns falling objects at random intervals. Each time the span elapses, it clones the left or
 * right template with equal odds, activates the clone, gives it a random sprite name from
 * spriteNames, and draws a new span between randomSpan.x and randomSpan.y.
 */
using UnityEngine;
using System.Collections.Generic;
using ObveZa.Basic;
using ObveZa.Scene.Main;

namespace ObveZa.Scene.EndlessMain
{
	public class FallingObjectManager : UnityEngine.MonoBehaviour {
		public UnityEngine.GameObject left;
		public UnityEngine.GameObject right;
		public Vector2 randomSpan;
		public List<string> spriteNames;
		public float spanCount;
		public float span;
		void Start () {
			span = Random.Range(randomSpan.x,randomSpan.y);
		}
		void Update () {
			spanCount += Time.deltaTime;
			if(spanCount >= span){
				spanCount = 0;
				// The counter is already reset, so an empty list retries after another full span.
				if(Basic.Collection.IsNullOrEmpty(spriteNames)) return;
				span = Random.Range(randomSpan.x,randomSpan.y);
				FallingObject fallingObject = null;
				// Random.Range(0,2) on ints returns 0 or 1, so each side is chosen half the time.
				if(Random.Range(0,2) == 0) fallingObject = Basic.GameObject.Clone(left).GetComponent<FallingObject>();
				else fallingObject = Basic.GameObject.Clone(right).GetComponent<FallingObject>();
				if(fallingObject != null){
					fallingObject.gameObject.SetActive(true);
					fallingObject.SetSpriteName(spriteNames[Random.Range(0,spriteNames.Count)]);
				}
			}
		}
	}
}
