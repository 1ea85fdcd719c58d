using UnityEngine;

namespace ObveZa.Scene.Main
{
	public static class SceneManager
	{
		public enum Scene
		{
			Title,
			Main,
			EndlessMain,
			EndlessRanking,
		}
		
		static Scene current = Scene.Title;
		
		/// <summary>
		/// Switches the BGM for the scene being left and the one entered around the load.
		/// </summary>
		public static void Load(Scene scene)
		{
			SoundManager.SceneEndBGM(current);
			current = scene;
			Application.LoadLevel(scene.ToString());
			SoundManager.SceneStartBGM(scene);
		}
	}
}
