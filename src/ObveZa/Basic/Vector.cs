/*
 * Static helpers convert between Unity vectors and rects and the library's Point and Rect types.
 * Most of them write into a shared static scratch value (temporaryVector3, Point.temporary,
 * Rect.temporary) instead of creating a new one, so each call overwrites what the previous call
 * wrote there. Vector3 is a struct, so a returned Vector3 is a copy.
 */
using UnityEngine;

namespace ObveZa.Basic{
	public static class Vector{
		public static Vector3 temporaryVector3;
		public static Vector2 temporaryVector2;
		static Vector3 oneMinus;
		public static Vector3 OneMinus{
			get{
				// oneMinus starts as (0,0,0), so this zero check fills it with (-1,-1,-1) on the
				// first read.
				if(oneMinus.x == 0 || oneMinus.y == 0 || oneMinus.z == 0){
					oneMinus = Vector3.one * -1f;
				}
				return oneMinus;
			}
		}
		public static Vector3 Clone(this Vector3 vector){
			return new Vector3(vector.x, vector.y, vector.z);
		}
		public static Vector2 ToVector2(this UnityEngine.Rect rect){
			temporaryVector3.Set(rect.x, rect.y, 0);
			return (Vector2)temporaryVector3;
		}
		public static Vector3 ToVector3(this Point point){
			temporaryVector3.Set(point.x, point.y, 0);
			return temporaryVector3;
		}
		public static Point ToPoint(this Vector2 vector){
			Point.temporary.Set(vector.x, vector.y);
			return Point.temporary;
		}
		public static Vector3 ToVector3(this UnityEngine.Rect rect){
			// Packs rect.width into z. ToRect(Vector3) reads z back as the width with height 0, so
			// the height is lost in a round trip.
			temporaryVector3.Set(rect.x, rect.y, rect.width);
			return temporaryVector3;
		}
		public static UnityEngine.Rect ToRect(this Vector3 vector){
			Rect.temporary.Set(vector.x, vector.y, vector.z, 0);
			return Rect.temporary;
		}
		public static UnityEngine.Rect ToRect(this Vector2 vector){
			Rect.temporary.Set(vector.x, vector.y, 0, 0);
			return Rect.temporary;
		}
	}
}
