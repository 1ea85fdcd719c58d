using UnityEngine;

namespace ObveZa.Scene.Main
{
	/// <summary>
	/// OffVisual shows the off sprite but keeps the selection, so a tab can restore it later.
	/// </summary>
	public class RadioButton : UnityEngine.MonoBehaviour
	{
		public bool selected;
		public UISprite sprite;
		public string on;
		public string off;
		
		public void On()
		{
			selected = true;
			sprite.spriteName = on;
		}
		
		public void Off()
		{
			selected = false;
			OffVisual();
		}
		
		public void OffVisual()
		{
			sprite.spriteName = off;
		}
	}
}
