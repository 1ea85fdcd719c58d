/*
 * Lets one call treat a null collection the same as an empty one.
 */
using System.Collections.Generic;

namespace ObveZa.Basic{
	public static class Collection{
		// リストや配列が空か.
		public static bool IsNullOrEmpty<T>(this ICollection<T> collection){
			return collection == null || collection.Count == 0;
		}
	}
}
