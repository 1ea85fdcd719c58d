/*
 * Posts name-value pairs as a form on a coroutine of JsonManager, which Start creates if none
 * exists. When the request ends, failure is called on an error and success otherwise, and GetJson
 * reads the answer.
 */
using System;
using System.Collections;
using Newtonsoft.Json;

namespace ObveZa.MonoBehaviour.WWW.Json{
	public class JsonOperation{
		// 設定 OBVEZA_SERVER があれば、URL のスキーム・ホスト・ポートをそれに置き換える.
		public const string ServerSetting = "OBVEZA_SERVER";
		string url;
		Action success, failure;
		string[] nameValuePairs;
		UnityEngine.WWW www;
		public JsonOperation(string url, Action success, Action failure, string[] nameValuePairs){
			string server = Environment.GetEnvironmentVariable(ServerSetting);
			// With the setting present, its trailing slashes are dropped and the original URL's
			// path and query are appended. The given URL must be absolute for Uri to parse it.
			this.url = string.IsNullOrEmpty(server) ? url : server.TrimEnd('/') + new Uri(url).PathAndQuery;
			this.success = success;
			this.failure = failure;
			this.nameValuePairs = nameValuePairs;
		}
		public void Start(){
			if(JsonManager.Instance == null) new UnityEngine.GameObject("JsonManager").AddComponent<JsonManager>();
			JsonManager.Instance.StartCoroutine(Post());
		}
		IEnumerator Post(){
			UnityEngine.WWWForm form = new UnityEngine.WWWForm();
			// Pairs are read two at a time. An odd last name is dropped: "a", "1", "b" sends only
			// a=1.
			for(int i = 0; i + 1 < nameValuePairs.Length; i += 2) form.AddField(nameValuePairs[i], nameValuePairs[i + 1]);
			www = new UnityEngine.WWW(url, form);
			yield return www;
			if(string.IsNullOrEmpty(www.error) == false){
				if(failure != null) failure();
			}
			else if(success != null) success();
		}
		// 受け取った JSON を読む. 無ければ null.
		public T GetJson<T>() where T : class {
			// Gives null until the request is done with no error and a non-empty body. Before
			// Start it also gives null.
			if(www == null || www.isDone == false || string.IsNullOrEmpty(www.error) == false || string.IsNullOrEmpty(www.text)) return null;
			return JsonConvert.DeserializeObject<T>(www.text);
		}
	}
}
