/*
 * Holds one public static mutable UnityEngine.Rect; inside ObveZa.Basic this class's name hides
 * UnityEngine.Rect, so the field type is written fully qualified.
 */
using UnityEngine;

namespace ObveZa.Basic
{
	public static class Rect
	{
		public static UnityEngine.Rect temporary = new UnityEngine.Rect();
	}
}
