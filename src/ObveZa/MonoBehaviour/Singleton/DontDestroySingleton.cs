/*
 * Keeps the first instance across scene loads. A later instance destroys its own whole game
 * object, and Instance stays unchanged.
 */
namespace ObveZa.MonoBehaviour.Singleton{
	// 最初のインスタンスをシーンをまたいで残し、後から来たものは自分を破棄する.
	public class DontDestroySingleton<T> : UnityEngine.MonoBehaviour where T : DontDestroySingleton<T> {
		public static T Instance { get; private set; }
		protected virtual void Awake(){
			if(Instance != null && Instance != this){
				Destroy(gameObject);
				return;
			}
			Instance = (T)this;
			DontDestroyOnLoad(gameObject);
		}
	}
}
