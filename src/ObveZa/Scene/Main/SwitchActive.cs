/*
 * Sets target's active state to isActive when Switch is called, and returns early when target is
 * missing.
 */
using UnityEngine;

namespace ObveZa.Scene.Main
{
	public class SwitchActive : UnityEngine.MonoBehaviour
	{
		public GameObject target;
		public bool isActive;
		
		public void Switch()
		{
			if(target == null)
			{
				return;
			}
			target.SetActive(isActive);
		}
	}
}
