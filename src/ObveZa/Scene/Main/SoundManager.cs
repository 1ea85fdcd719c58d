/*
 * Plays sound effects and looping background music from two lists of AudioSource, and keeps a mute
 * setting saved in PlayerPrefs under the Mute key. Every static method goes through the singleton
 * Instance and returns null or does nothing when Instance is missing or the list has no usable
 * entry at the needed index. The enum overloads turn SE or BGM into a list index and forward to
 * the int overloads, which set pitch and call Play. Scene start and end hooks swap the track held
 * in currentBGM.
 */
using UnityEngine;
using System.Collections.Generic;
using ObveZa.Basic;
using ObveZa.MonoBehaviour.Singleton;

namespace ObveZa.Scene.Main
{
	public class SoundManager : DontDestroySingleton<SoundManager>
	{
		
		/// <summary>
		/// PlayerPrefs key; a stored 1 means muted, while 0 or an absent key means sound on.
		/// </summary>
		public const string MuteSaveKey = "Mute";
		
		/// <summary>
		/// Indexed by the integer value of SE, so list order must match the enum: element 0 is
		/// BallCollision, element 4 is Slide.
		/// </summary>
		public List<AudioSource> se;
		/// <summary>
		/// Indexed by the integer value of BGM: element 0 is Normal, element 1 is Endless.
		/// </summary>
		public List<AudioSource> bgm;
		
		public bool isMute;
		/// <summary>
		/// Track last started by the scene hooks; it becomes null when the BGM lookup fails.
		/// </summary>
		public AudioSource currentBGM;
		
		private void Start()
		{
			// A missing key reads as 0, so sound starts on; when the flag is false, each source
			// keeps whatever mute state it already has.
			isMute = (PlayerPrefs.GetInt(MuteSaveKey, 0) == 1);
			if(isMute == true)
			{
				AllMute();
			}
		}
		
		public enum SE
		{
			BallCollision = 0,
			Button = 1,
			Jump = 2,
			Plate = 3,
			Slide = 4,
		}
		
		/// <summary>
		/// Replays at the source's current pitch, which an earlier pitch overload may have left
		/// changed.
		/// </summary>
		public static AudioSource PlaySE(SE type)
		{
			if(Instance == null)
			{
				return null;
			}
			
			int index = (int)type;
			if(Instance.se.IsNullOrEmpty() == true || Instance.se.Count <= index || Instance.se[index] == null)
			{
				return null;
			}
			
			return PlaySE(index, Instance.se[index].pitch);
		}
		
		public static AudioSource PlaySE(SE type, float pitch)
		{
			if(Instance == null)
			{
				return null;
			}
			
			int index = (int)type;
			if(Instance.se.IsNullOrEmpty() == true || Instance.se.Count <= index || Instance.se[index] == null)
			{
				return null;
			}
			
			return PlaySE(index, pitch);
		}
		
		/// <summary>
		/// Overwrites the source's pitch before Play, and that pitch stays for later calls. Calling
		/// Play on a source that is already playing restarts it rather than layering a second copy.
		/// </summary>
		public static AudioSource PlaySE(int index, float pitch)
		{
			if(Instance == null)
			{
				return null;
			}
			if(Instance.se.IsNullOrEmpty() == true || Instance.se.Count <= index || Instance.se[index] == null)
			{
				return null;
			}
			
			Instance.se[index].pitch = pitch;
			Instance.se[index].Play();
			
			return Instance.se[index];
		}
		
		public static AudioSource AddPitchPlaySE(SE type, float pitch, float min, float max)
		{
			if(Instance == null)
			{
				return null;
			}
			
			int index = (int)type;
			if(Instance.se.IsNullOrEmpty() == true || Instance.se.Count <= index || Instance.se[index] == null)
			{
				return null;
			}
			
			// Adds the step to the current pitch and clamps to min and max; with current 1.15,
			// step 0.1 and max 1.2, the sum 1.25 becomes 1.2, so repeated calls climb and then
			// stay at max.
			float newPitch = Instance.se[index].pitch + pitch;
			if(newPitch < min)
			{
				newPitch = min;
			}
			else if(max < newPitch)
			{
				newPitch = max;
			}
			
			return PlaySE(index, newPitch);
			
		}
		
		public enum BGM
		{
			Normal = 0,
			Endless = 1,
		}
		
		/// <summary>
		/// Like PlaySE(SE), replays at the pitch the source already holds.
		/// </summary>
		public static AudioSource PlayBGM(BGM type)
		{
			if(Instance == null)
			{
				return null;
			}
			
			int index = (int)type;
			if(Instance.bgm.IsNullOrEmpty() == true || Instance.bgm.Count <= index || Instance.bgm[index] == null)
			{
				return null;
			}
			
			return PlayBGM(index, Instance.bgm[index].pitch);
		}
		
		public static AudioSource PlayBGM(BGM type, float pitch)
		{
			if(Instance == null)
			{
				return null;
			}
			
			int index = (int)type;
			if(Instance.bgm.IsNullOrEmpty() == true || Instance.bgm.Count <= index || Instance.bgm[index] == null)
			{
				return null;
			}
			
			return PlayBGM(index, pitch);
		}
		
		
		public static AudioSource PlayBGM(int index, float pitch)
		{
			if(Instance == null)
			{
				return null;
			}
			
			if(Instance.bgm.IsNullOrEmpty() == true || Instance.bgm.Count <= index || Instance.bgm[index] == null)
			{
				return null;
			}
			
			Instance.bgm[index].pitch = pitch;
			// Loop is forced on at every call, so any BGM entry repeats until something stops it.
			Instance.bgm[index].loop = true;
			Instance.bgm[index].Play();
			
			return Instance.bgm[index];
		}

		public static AudioSource AddPitchPlayBGM(BGM type, float pitch, float min, float max)
		{
			if(Instance == null)
			{
				return null;
			}
			
			int index = (int)type;
			if(Instance.bgm.IsNullOrEmpty() == true || Instance.bgm.Count <= index || Instance.bgm[index] == null)
			{
				return null;
			}
			
			// Same accumulate-and-clamp rule as AddPitchPlaySE, applied to the BGM source.
			float newPitch = Instance.bgm[index].pitch + pitch;
			if(newPitch < min)
			{
				newPitch = min;
			}
			else if(max < newPitch)
			{
				newPitch = max;
			}
			
			return PlayBGM(index, newPitch);
			
		}
		
		
		/// <summary>
		/// Mute is set on the sources themselves, so anything played later stays silent until
		/// AllMuteCancel; null entries are skipped.
		/// </summary>
		public static void AllMute()
		{
			if(Instance == null)
			{
				return;
			}
			
			if(Instance.bgm.IsNullOrEmpty() == false)
			{
				for(int i = 0; i < Instance.bgm.Count; i++)
				{
					if(Instance.bgm[i] == null)
					{
						continue;
					}
					Instance.bgm[i].mute = true;
				}
			}
			if(Instance.se.IsNullOrEmpty() == false)
			{
				for(int i = 0; i < Instance.se.Count; i++)
				{
					if(Instance.se[i] == null)
					{
						continue;
					}
					Instance.se[i].mute = true;
				}
			}
			
			// The flag is written and saved on every call, including the call from Start.
			Instance.isMute = true;
			PlayerPrefs.SetInt(MuteSaveKey, 1);
			PlayerPrefs.Save();
		}
		
		/// <summary>
		/// Mirror of AllMute: unmutes each non-null source and saves 0 under the Mute key.
		/// </summary>
		public static void AllMuteCancel()
		{
			if(Instance == null)
			{
				return;
			}
			
			if(Instance.bgm.IsNullOrEmpty() == false)
			{
				for(int i = 0; i < Instance.bgm.Count; i++)
				{
					if(Instance.bgm[i] == null)
					{
						continue;
					}
					Instance.bgm[i].mute = false;
				}
			}
			if(Instance.se.IsNullOrEmpty() == false)
			{
				for(int i = 0; i < Instance.se.Count; i++)
				{
					if(Instance.se[i] == null)
					{
						continue;
					}
					Instance.se[i].mute = false;
				}
			}
			
			Instance.isMute = false;
			PlayerPrefs.SetInt(MuteSaveKey, 0);
			PlayerPrefs.Save();		
		}
		
		/// <summary>
		/// Only EndlessMain switches music; any other scene leaves the current track playing.
		/// </summary>
		public static void SceneStartBGM(SceneManager.Scene scene)
		{
			if(Instance == null)
			{
				return;
			}
			
			switch(scene)
			{
			case SceneManager.Scene.EndlessMain:
				{
					if(Instance.currentBGM != null)
					{
						Instance.currentBGM.Stop();
					}
					// If the Endless lookup fails, PlayBGM returns null, so the old track is
					// already stopped and currentBGM is cleared.
					Instance.currentBGM = PlayBGM(BGM.Endless);
				}
				break;
			}
		}
		
		/// <summary>
		/// Leaving Main or EndlessMain stops the current track and starts Normal; any other scene
		/// changes nothing.
		/// </summary>
		public static void SceneEndBGM(SceneManager.Scene scene)
		{
			if(Instance == null)
			{
				return;
			}
			
			switch(scene)
			{
			case SceneManager.Scene.Main:
				{
					if(Instance.currentBGM != null)
					{
						Instance.currentBGM.Stop();
					}
					Instance.currentBGM = PlayBGM(BGM.Normal);
				}
				break;
			case SceneManager.Scene.EndlessMain:
				{
					if(Instance.currentBGM != null)
					{
						Instance.currentBGM.Stop();
					}
					Instance.currentBGM = PlayBGM(BGM.Normal);
				}
				break;
			}
		}
	}
}
