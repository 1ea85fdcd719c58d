/*
 * Holds one public static mutable Vector3 that any caller may read or overwrite.
 */
using UnityEngine;

namespace ObveZa.Basic
{
	public static class Bounds
	{
		public static Vector3 temporaryBounds = new Vector3();
	}
}
