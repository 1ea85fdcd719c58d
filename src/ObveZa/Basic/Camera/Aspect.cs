/*
 * Letterboxes a camera: its viewport is narrowed to the width:height ratio and centred, leaving
 * bars at the sides or at top and bottom.
 */
using UnityEngine;

namespace ObveZa.Basic.Camera{
	public static class Aspect{
		// width:height の領域が画面に収まるようにカメラの表示範囲を合わせる(上下または左右に帯).
		public static void AdjustAspect(UnityEngine.Camera camera, float width, float height){
			if(camera == null) return;
			float target = width / height;
			float screen = (float)Screen.width / Screen.height;
			if(screen > target){
				float w = target / screen;
				Rect.temporary.Set((1f - w) * 0.5f, 0, w, 1);
			}
			else{
				// For a 320:480 target on a 640 by 1136 screen, 0.563/0.667 gives a height of
				// about 0.845 and a y offset of about 0.078.
				float h = screen / target;
				Rect.temporary.Set(0, (1f - h) * 0.5f, 1, h);
			}
			camera.rect = Rect.temporary;
		}
	}
}
