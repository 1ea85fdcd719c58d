/*
 * Shows a given sprite at its native size and destroys its own game object when its
 * SimpleAnimation reports finish. Start wires that callback, so it has to run before the animation
 * ends.
 */
using UnityEngine;
using ObveZa.Basic;
using ObveZa.Scene.Main;

namespace ObveZa.Scene.EndlessMain
{
	public class FallingObject : UnityEngine.MonoBehaviour {
		public UISprite sprite;
		public Basic.SimpleAnimation simpleAnimation;
		void Start () {
			simpleAnimation.finish = Finish;
		}
		public void SetSpriteName(string name){
			sprite.spriteName = name;
			sprite.MakePixelPerfect();
		}
		void Finish(){
			Basic.GameObject.Destroy(gameObject);
		}
	}
}
