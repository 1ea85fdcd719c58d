/*
 * Two floats with one shared static instance for reuse, which every caller's Set overwrites.
 */
namespace ObveZa.Basic{
	public class Point{
		// 使い回し用の一時変数. 呼び出しのたびに上書きされる.
		public static Point temporary = new Point();
		public float x;
		public float y;
		public void Set(float x, float y){
			this.x = x;
			this.y = y;
		}
	}
}
