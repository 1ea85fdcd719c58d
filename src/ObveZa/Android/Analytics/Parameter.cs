/*
 * Groups three enums, Category, Action and Page, inside a static class; Category and Page list the
 * same six names in the same order.
 */
using UnityEngine;
using ObveZa.Android.Analytics;

namespace ObveZa.Android.Analytics
{
	public static class Parameter
	{
		public enum Category
		{
			Main,
			Title,
			Home,
			Quest,
			RankingIndex,
			RankingList,
		}
		
		public enum Action
		{
			Click,
			Touch,
		}
		
		public enum Page
		{
			Main,
			Title,
			Home,
			Quest,
			RankingIndex,
			RankingList,
		}
	}
}
