/*
 * Key names Service puts into its alternating key and value arrays. It repeats the fifteen keys of
 * the WWW Post classes and adds UserId in front.
 */
namespace ObveZa.Scene.Main
{
	public static class Post
	{
		public const string UserId = "user_id";
		public const string UserPass = "user_pass";
		public const string DeviceId = "device_id";
		public const string CountryCode = "country_code";
		public const string UserName = "user_name";
		public const string IconId = "icon_id";
		public const string UserLevel = "user_level";
		public const string UserState01 = "user_state01";
		public const string UserState02 = "user_state02";
		public const string UserState03 = "user_state03";
		public const string UserState04 = "user_state04";
		public const string UserState05 = "user_state05";
		public const string AppVer = "app_ver";
		public const string Model = "model";
		public const string ResisteredId = "resistered_id";
		public const string Comment = "comment";
		
		/// <summary>
		/// Keys from here down appear only in this Post class; InsertUserLogin sends TotalPlayTime,
		/// and InsertUserAction sends ActionCategory and the three ActionState keys.
		/// </summary>
		public const string TotalPlayTime = "total_playtime";
		public const string UserValue01 = "user_value01";
		public const string UserValue02 = "user_value02";
		public const string UserValue03 = "user_value03";
		public const string UserValue04 = "user_value04";
		public const string UserValue05 = "user_value05";
		public const string ActionCategory = "action_category";
		public const string ActionState01 = "action_state01";
		public const string ActionState02 = "action_state02";
		public const string ActionState03 = "action_state03";
	}
}
