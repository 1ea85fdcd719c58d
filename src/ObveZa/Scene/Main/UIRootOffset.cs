/*
 * Keeps a UIRoot reference and a list of cameras; ExecuteInEditMode lets Update run in the editor
 * as well as in play mode.
 */
using System.Collections.Generic;
using ObveZa.Basic;
using UnityEngine;

namespace ObveZa.Scene.Main
{
	[ExecuteInEditMode]
	public class UIRootOffset : UnityEngine.MonoBehaviour
	{
		public ObveZa.MonoBehaviour.Camera.UIRoot root;
		public List<Camera> camera;
		
		public void Update()
		{
		}
	}
}
