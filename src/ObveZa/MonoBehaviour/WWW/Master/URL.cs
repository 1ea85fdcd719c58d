/*
 * Base address constant; Service builds each request URL by appending a path to Main.
 */
namespace ObveZa.MonoBehaviour.WWW.Master
{
	public static class URL
	{
		public const string Main = "http://203.0.113.10:8080/stickman5web/rest";
	}
}
