using UnityEngine;
using ObveZa.Basic.Camera;

namespace ObveZa.MonoBehaviour.Camera{
	/// <summary>
	/// This also runs in the editor, so the scene view shows the adjusted camera.
	/// </summary>
	[ExecuteInEditMode]
	public class Aspect : UnityEngine.MonoBehaviour{
		public UnityEngine.Camera target;
		public bool isReset;
		Vector2 oldScreen;
		public float width = 3f;
		public float height = 5f;
		
		/// <summary>
		/// Initial process of script applying to object.
		/// </summary>
		void Awake(){
			ObveZa.Basic.Camera.Aspect.AdjustAspect(target, width, height);
		}
		
		/// <summary>
		/// Initialize the script
		/// </summary>
		void Start(){
			ObveZa.Basic.Camera.Aspect.AdjustAspect(target, width, height);
		}
		
		/// <summary>
		/// Re-adjusts the aspect when a reset is requested or the screen size changes
		/// </summary>
		void Update(){
			// isReset is a one-shot inspector toggle. Clearing it here makes the adjustment run
			// once.
			if(isReset){
				isReset = false;
				ObveZa.Basic.Camera.Aspect.AdjustAspect(target, width, height);
				oldScreen.Set(Screen.width, Screen.height);
			}
			else if(Screen.width != oldScreen.x || Screen.height != oldScreen.y){
				ObveZa.Basic.Camera.Aspect.AdjustAspect(target, width, height);
				oldScreen.Set(Screen.width, Screen.height);
			}
		}
	}
}
