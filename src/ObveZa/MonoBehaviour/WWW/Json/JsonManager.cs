/*
 * A scene-surviving singleton that runs the request coroutines. Create only builds a
 * JsonOperation, and nothing is sent until its Start is called.
 */
using System;
using ObveZa.MonoBehaviour.Singleton;

namespace ObveZa.MonoBehaviour.WWW.Json{
	// 通信のコルーチンを動かす、シーンをまたいで残るオブジェクト.
	public class JsonManager : DontDestroySingleton<JsonManager> {
		// 名前と値を交互に並べて渡す.
		public static JsonOperation Create(string url, Action success, Action failure, params string[] nameValuePairs){
			return new JsonOperation(url, success, failure, nameValuePairs);
		}
		public static JsonOperation Create(string url, params string[] nameValuePairs){
			return Create(url, null, null, nameValuePairs);
		}
	}
}
