/*
 * Plays the open scale tween each time the panel is enabled. Close plays the close tween, and
 * CloseFinish hides the panel and reactivates center, undoing what the manager's Pause did.
 */
using UnityEngine;
using ObveZa.Basic;

namespace ObveZa.Scene.EndlessMain
{
	public class Pause : UnityEngine.MonoBehaviour {
		public TweenScale open,close;
		public UnityEngine.GameObject center;
		private void OnEnable(){
			open.Reset();
			open.enabled = true;
		}

		private void OpenFinish(){
			open.enabled = false;
		}
		private void Close(){
			close.Reset();
			close.enabled = true;
		}
		private void CloseFinish(){
			close.enabled = false;
			gameObject.SetActive(false);
			center.SetActive(true);
		}
	}
}
