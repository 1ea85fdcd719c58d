/*
 * Each helper changes one component of a local position, scale or Euler angles. It copies the
 * Vector3, changes it and writes it back, because a struct returned by a property can't be changed
 * in place.
 */
using UnityEngine;

namespace ObveZa.Basic{
	public static class Transform{
		public static void AddLocalPositionY(UnityEngine.Transform transform, float y){
			SetLocalPositionY(transform, transform.localPosition.y + y);
		}
		public static void SetLocalPositionY(UnityEngine.Transform transform, float y){
			Vector3 position = transform.localPosition;
			position.y = y;
			transform.localPosition = position;
		}
		public static void SetLocalScaleY(UnityEngine.Transform transform, float y){
			Vector3 scale = transform.localScale;
			scale.y = y;
			transform.localScale = scale;
		}
		public static void SetLocalEulerAnglesY(UnityEngine.Transform transform, float y){
			Vector3 angles = transform.localEulerAngles;
			angles.y = y;
			transform.localEulerAngles = angles;
		}
	}
}
