/*
 * Title scene MonoBehaviour with an empty Start method.
 */
using UnityEngine;
using ObveZa.Scene.Main;

namespace ObveZa.Scene.Title
{
	public class TitleManager : UnityEngine.MonoBehaviour
	{
		void Start()
		{
		}
	}
}
