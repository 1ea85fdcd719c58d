using UnityEngine;

namespace ObveZa.Scene.Main
{
	/// <summary>
	/// Shows the object for the current mode and hides the others.
	/// </summary>
	public class Message : UnityEngine.MonoBehaviour
	{
		public enum Mode
		{
			None,
			Loading,
			NetworkError,
		}
		
		public GameObject loading;
		public GameObject networkError;
		
		public void ChangeMode(Mode mode)
		{
			loading.SetActive(mode == Mode.Loading);
			networkError.SetActive(mode == Mode.NetworkError);
		}
	}
}
