/*
 * Copies a game object under the same parent with the same local transform values, and destroys
 * objects through Unity's Object.Destroy.
 */
namespace ObveZa.Basic{
	public static class GameObject{
		// 同じ親の下に同じローカル座標・回転・拡大率で複製する.
		public static UnityEngine.GameObject Clone(UnityEngine.GameObject go){
			UnityEngine.GameObject clone = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(go);
			// The local values are copied after the parent is set, because Unity keeps the world
			// pose when a parent changes.
			clone.transform.parent = go.transform.parent;
			clone.transform.localPosition = go.transform.localPosition;
			clone.transform.localEulerAngles = go.transform.localEulerAngles;
			clone.transform.localScale = go.transform.localScale;
			return clone;
		}
		public static void Destroy(UnityEngine.GameObject go){
			UnityEngine.Object.Destroy(go);
		}
	}
}
