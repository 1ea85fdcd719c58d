/*
 * Builds server calls for user status and history by joining URL.Main with a fixed path and
 * handing JsonManager.Create an array of alternating key and value strings. Integer arguments
 * become strings through ToString before they go into the array. Each method returns the
 * JsonOperation from JsonManager.Create to its caller.
 */
using UnityEngine;
using System;
using ObveZa.Basic;
using ObveZa.MonoBehaviour.WWW.Master;
using ObveZa.MonoBehaviour.WWW.Json;

namespace ObveZa.Scene.Main
{
	public static class Service
	{
		
        /// <summary>
        /// Sends four pairs; for example applicationVersion 12 ends the array with app_ver followed
        /// by "12".
        /// </summary>
        public static JsonOperation UpdateUserStatus(Action success, Action failure, string deviceId, string countryCode, string userName, int applicationVersion)
        {
			return JsonManager.Create(ObveZa.MonoBehaviour.WWW.Master.URL.Main + "/user/updateUserStatus", success, failure, new string[]
			{
				Post.DeviceId, deviceId,
				Post.CountryCode, countryCode,
				Post.UserName, userName,
				Post.AppVer, applicationVersion.ToString(),
			});
		}
		
        /// <summary>
        /// Sends nine pairs in a fixed order; only user states 01 to 03 go into the array, not 04
        /// or 05.
        /// </summary>
        public static JsonOperation InsertUserAction(Action success, Action failure, string deviceId, int actionCategory, int actionState01, int actionState02, int actionState03, int userState01, int userState02, int userState03, int appVer)
        {
			return JsonManager.Create(ObveZa.MonoBehaviour.WWW.Master.URL.Main + "/history/insertUserAction", success, failure, new string[]
			{
				Post.DeviceId, deviceId,
				Post.ActionCategory, actionCategory.ToString(),
				Post.ActionState01, actionState01.ToString(),
				Post.ActionState02, actionState02.ToString(),
				Post.ActionState03, actionState03.ToString(),
				Post.UserState01, userState01.ToString(),
				Post.UserState02, userState02.ToString(),
				Post.UserState03, userState03.ToString(),
				Post.AppVer, appVer.ToString(),
			});
		}
		
		/// <summary>
		/// Uses the Create overload that takes no success or failure callbacks.
		/// </summary>
		public static JsonOperation InsertUserLogin(string deviceId, int totalPlayTime)
		{
			return JsonManager.Create(ObveZa.MonoBehaviour.WWW.Master.URL.Main + "/history/insertUserLogin", new string[]
			{
				Post.DeviceId, deviceId,
				Post.TotalPlayTime, totalPlayTime.ToString(),
			});
		}
		
	}
}
