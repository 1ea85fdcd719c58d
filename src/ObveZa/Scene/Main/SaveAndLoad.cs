using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Newtonsoft.Json;

namespace ObveZa.Scene.Main
{
	/// <summary>
	/// Keeps the user data and the endless records as JSON strings in PlayerPrefs.
	/// </summary>
	public static class SaveAndLoad
	{
		public const string UserDataKey = "UserData";
		public const string EndlessDataKey = "EndlessData";
		public const int ApplicationVersion = 1;
		public const int RecordCount = 10;
		
		public class EndlessData
		{
			public class Record
			{
				public int score;
				public string date;
				public string name;
				public string country;
			}
			public int playCount;
			public Record[] recordList = new Record[0];
		}
		
		static EndlessData endlessData;
		
		public static int GetApplicationVersion()
		{
			return ApplicationVersion;
		}
		
		/// <summary>
		/// Made and saved at the first call.
		/// </summary>
		public static UserStatus GetUserData()
		{
			string json = PlayerPrefs.GetString(UserDataKey, string.Empty);
			if(string.IsNullOrEmpty(json) == false)
			{
				return JsonConvert.DeserializeObject<UserStatus>(json);
			}
			UserStatus user = new UserStatus();
			user.deviceId = SystemInfo.deviceUniqueIdentifier;
			user.countryCode = RegionInfo.CurrentRegion.TwoLetterISORegionName;
			user.appVer = GetApplicationVersion();
			SaveUserData(user);
			return user;
		}
		
		static void SaveUserData(UserStatus user)
		{
			PlayerPrefs.SetString(UserDataKey, JsonConvert.SerializeObject(user));
			PlayerPrefs.Save();
		}
		
		/// <summary>
		/// Saves the name and sends the user status to the server.
		/// </summary>
		public static void UpdateUserStatus(string name)
		{
			UserStatus user = GetUserData();
			user.userName = name;
			SaveUserData(user);
			Service.UpdateUserStatus(null, null, user.deviceId, user.countryCode, user.userName, GetApplicationVersion()).Start();
		}
		
		public static EndlessData LoadEndlessData()
		{
			string json = PlayerPrefs.GetString(EndlessDataKey, string.Empty);
			endlessData = string.IsNullOrEmpty(json) ? new EndlessData() : JsonConvert.DeserializeObject<EndlessData>(json);
			return endlessData;
		}
		
		/// <summary>
		/// The data read by the last LoadEndlessData or SaveEndlessData.
		/// </summary>
		public static EndlessData GetEndlessData()
		{
			return endlessData;
		}
		
		/// <summary>
		/// Puts the score into the records, best first, and returns true when it is a new best.
		/// </summary>
		public static bool SaveEndlessData(int playCount, int score)
		{
			EndlessData data = LoadEndlessData();
			UserStatus user = GetUserData();
			bool isNew = data.recordList.Length == 0 || data.recordList[0].score < score;
			EndlessData.Record record = new EndlessData.Record();
			record.score = score;
			record.date = DateTime.Now.ToString("yyyy/MM/dd");
			record.name = user.userName;
			record.country = user.countryCode;
			List<EndlessData.Record> list = new List<EndlessData.Record>(data.recordList);
			int index = list.FindIndex(r => r.score < score);
			list.Insert(index < 0 ? list.Count : index, record);
			if(list.Count > RecordCount)
			{
				list.RemoveRange(RecordCount, list.Count - RecordCount);
			}
			data.playCount += playCount;
			data.recordList = list.ToArray();
			PlayerPrefs.SetString(EndlessDataKey, JsonConvert.SerializeObject(data));
			PlayerPrefs.Save();
			return isNew;
		}
	}
}
