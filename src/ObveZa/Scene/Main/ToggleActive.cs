/*
 * Flips isActive and applies the new value to this component's own GameObject.
 */
using UnityEngine;

namespace ObveZa.Scene.Main
{
	public class ToggleActive : UnityEngine.MonoBehaviour
	{
		public bool isActive;
		
		public void Toggle()
		{
			isActive = !isActive;
			gameObject.SetActive(isActive);
		}
	}
}
