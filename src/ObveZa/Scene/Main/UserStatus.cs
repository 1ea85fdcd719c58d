/*
 * Plain data holder whose fields mirror the keys in Post, from user id through comment, plus two
 * flags, status and eof, with no methods of its own.
 */
using UnityEngine;
using ObveZa.MonoBehaviour.WWW.Master;

namespace ObveZa.Scene.Main
{
	public class UserStatus
	{
		public int userId;
		public string userPass;
		public string deviceId;
		public string countryCode;
		public string userName;
		public int iconId;
		public int userLevel;
		public int userState01;
		public int userState02;
		public int userState03;
		public int userState04;
		public int userState05;
		public int appVer;
		public string model;
		public string resisteredId;
		public string comment;
		
		public bool status;
		public bool eof;
		
	}
}
