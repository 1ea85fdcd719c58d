/*
 * Mute toggle button: Start copies SoundManager's saved flag and OnClick flips it, and both apply
 * it through SwitchMute. When muted, SwitchMute shows the off sprite and calls AllMute; otherwise
 * it shows the on sprite and calls AllMuteCancel.
 */
using UnityEngine;
using ObveZa.Scene.Main;

namespace ObveZa.Scene.Title
{
	public class Speaker : UnityEngine.MonoBehaviour
	{
		
		public bool isMute;
		public UISprite sprite;
		public string on;
		public string off;
		
		private void Start()
		{
			isMute = SoundManager.Instance.isMute;
			SwitchMute();
		}
		
		private void OnClick()
		{
			isMute = !isMute;
			SwitchMute();
		}
	
		/// <summary>
		/// Because AllMute and AllMuteCancel save the flag, each call here also rewrites the Mute
		/// value in PlayerPrefs.
		/// </summary>
		private void SwitchMute()
		{
			if(isMute == true)
			{
				sprite.spriteName = off;
				SoundManager.AllMute();
			}
			else
			{
				sprite.spriteName = on;
				SoundManager.AllMuteCancel();
			}
		}
	}
}
