/*
 * Joins any number of values into one string with string.Concat.
 */
namespace ObveZa.Basic{
	public static class String{
		// 文字列を連結する.
		public static string Append(params object[] parts){
			return string.Concat(parts);
		}
	}
}
