/*
 * Holds compile-time constant endpoint strings for a REST web service's user-status and history
 * paths, so callers reference them instead of repeating the text.
 */
using UnityEngine;


namespace ObveZa.Scene.Main
{
	public static class URL
	{
		public const string UpdateUserStatus     = "http://203.0.113.10:8080/stickman5web/rest/user/updateUserStatus";
		public const string InsertUserLogin      = "http://203.0.113.10:8080/stickman5web/rest/history/insertUserLogin";
		public const string InsertUserAction	 = "http://203.0.113.10:8080/stickman5web/rest/history/insertUserAction";
		
	}
}
