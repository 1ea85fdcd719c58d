/*
 * Scales this object so that a layout of width by height units fills the camera's view. Awake
 * falls back to the main camera when no target is set. SetRoot finds the screen corners in world
 * space, converts them into the camera's local space and divides the spans by width and height.
 */
using UnityEngine;
using ObveZa.Basic;

namespace ObveZa.MonoBehaviour.Camera{
	[ExecuteInEditMode]
	public class UIRoot : UnityEngine.MonoBehaviour{
		public UnityEngine.Camera target;
		public float width = 3f;
		public float height = 5f;

		/// <summary>
		/// Initial process of script applying to object.
		/// </summary>
		void Awake(){
			if(target == null){
				target = UnityEngine.Camera.mainCamera;
			}
			SetRoot(gameObject, target, width, height);
		}
		
		/// <summary>
		/// Adjust size by comparing coordinates
		/// </summary>
		void SetRoot(UnityEngine.GameObject root, UnityEngine.Camera camera, float width, float height){
			if(root == null){
				return;
			}
			if(camera == null){
				return;
			}
			root.transform.localScale = Vector3.one;
			
			// ワールド座標での画面左上と右下の座標を取得
			Vector3 topLeft = new Vector3(0f, 1f, 0f);
			topLeft = camera.ViewportToWorldPoint(topLeft);
			
			Vector3 bottomRight = new Vector3(1f, 0f, 0f);
			bottomRight = camera.ViewportToWorldPoint(bottomRight);
			
			// カメラの座標系での座標を取得
			topLeft = target.transform.InverseTransformPoint(topLeft);
			// Both corners are taken into camera-local space so the spans below do not depend on
			// the camera's position or rotation.
			bottomRight = target.transform.InverseTransformPoint(bottomRight);
			
			// Example: a view spanning 6 by 10 units with width 3 and height 5 gives a scale of
			// (2, 2, 1). Abs keeps the scale positive whichever corner is larger.
			Vector.temporaryVector3.Set(Mathf.Abs(topLeft.x - bottomRight.x) / width, Mathf.Abs(topLeft.y - bottomRight.y) / height, 1);
			root.transform.localScale = Vector.temporaryVector3;
		}
	}
}
