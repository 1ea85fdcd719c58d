using UnityEngine;

namespace ObveZa.MonoBehaviour.Application{
	public class OpenURL : UnityEngine.MonoBehaviour{
		public string url = "http://www.example/";
		
		/// <summary>
		/// Raises the click event.
		/// </summary>
		void OnClick(){
			// The url is set in the inspector and passed unchanged to the platform.
			UnityEngine.Application.OpenURL(url);
		}
	}
}
