/*
 * Scrolls two wall sprites vertically by the same step each frame. When one moves below -1.5 times
 * its own y scale, it is placed above the other to loop the wall.
 */
using UnityEngine;
using ObveZa.Basic;

namespace ObveZa.Scene.EndlessMain
{
	public class Wall : UnityEngine.MonoBehaviour {
		public UISprite sprite1,sprite2;
		public float speed,time;
		void Update () {
			Basic.Transform.AddLocalPositionY(sprite1.gameObject.transform,speed*Time.deltaTime/time);
			Basic.Transform.AddLocalPositionY(sprite2.gameObject.transform,speed*Time.deltaTime/time);
			// With y scale 400, a sprite wraps below -600 and lands at the other's y plus 399.6;
			// the 0.999 factor overlaps the pieces slightly.
			if(sprite1.gameObject.transform.localPosition.y < sprite1.gameObject.transform.localScale.y*-1.5f){
				Basic.Transform.SetLocalPositionY(sprite1.gameObject.transform,sprite2.gameObject.transform.transform.localPosition.y + sprite2.gameObject.transform.localScale.y*0.999f);
			}
			if(sprite2.gameObject.transform.localPosition.y < sprite2.gameObject.transform.localScale.y*-1.5f){
				Basic.Transform.SetLocalPositionY(sprite2.gameObject.transform,sprite1.gameObject.transform.transform.localPosition.y + sprite1.gameObject.transform.localScale.y*0.999f);
			}
		}
	}
}
