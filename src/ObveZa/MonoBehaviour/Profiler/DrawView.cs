/*
 * Draws a debug overlay when isScreen is set. Awake hooks Unity's log callback, which keeps up to
 * 30 non-warning messages in a static queue. Each Update joins the strings returned by the Memory,
 * FramesPerSecond and Log delegates into the GUIText found at "Debug/Text". The object survives
 * scene loads, and the FPS counters and the log queue are static, so every instance shares them.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using ObveZa.Basic;

namespace ObveZa.MonoBehaviour.Profiler{
	public class DrawView : UnityEngine.MonoBehaviour{
		const float INTERVAL = 0.5f;
		const int MAX_LOG_QUEUE = 30;
		public bool isScreen;
		GUIText guiText;
		/// <summary>
		/// The order of the delegates sets the order of the sections on screen: memory, then FPS,
		/// then the log.
		/// </summary>
		readonly DrawScreen[] debugDelegate = new DrawScreen[]{
			Memory, FramesPerSecond, Log
		};

		static float frameRate; // FPSの値.
		static float time = 0; // 経過時間
		static float oldTime = 0;
		static int frame = 0;
		
		/// <summary>
		/// ログのリスト
		/// </summary>
		static System.Collections.Queue logQueue;
		static System.Collections.IEnumerator logIEnum;
		
		/// <summary>
		/// 最初の処理
		/// </summary>
		void Awake(){
			if(isScreen){
				UnityEngine.Application.RegisterLogCallback(DebugLogHandler); // コールバックの登録
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		void Start(){
			DontDestroyOnLoad(gameObject);
			if(isScreen){
				guiText = UnityEngine.GameObject.Find("Debug/Text").GetComponent<GUIText>();
			}
		}
		
		/// <summary>
		/// 毎フレーム処理
		/// </summary>
		void Update(){
			if(isScreen){
				Draw();
			}
		}
		
		/// <summary>
		/// 表示処理
		/// </summary>
		void Draw(){
			// 文字を消す.
			guiText.text = string.Empty;
			StringBuilder sb = new StringBuilder();
			// コールバックとして登録してある関数を呼び出す
			for(int i = 0; i < debugDelegate.Length; i++){
				sb.Append(debugDelegate[i].Invoke());
			}
			// 関数から返ってきた文字列を表示
			guiText.text = sb.ToString();
		}
		
		/// <summary>
		/// メモリ使用
		/// </summary>
		static string Memory(){
			// usedHeapSize is in bytes. Dividing it by 1048576 gives whole MB, to match
			// systemMemorySize.
			return String.Append("Memory : ", 
				UnityEngine.Profiler.usedHeapSize / 1048576, " / ", // 使用中のメモリー
				SystemInfo.systemMemorySize, " MB", "\n"
			);
		}
		
		/// <summary>
		/// FPS計算
		/// </summary>
		static string FramesPerSecond(){
			frame++;
			time = Time.realtimeSinceStartup - oldTime; // 経過時間を取る
			if(time >= INTERVAL){ // 指定時間以上の時
				// Example: 30 frames over 0.6 s gives 50 FPS. Until 0.5 s have passed, the
				// previous rate is shown, so the first display reads 0.
				frameRate = frame / time; // １秒あたりのフレーム数が出る
				oldTime = Time.realtimeSinceStartup;
				frame = 0;
				return String.Append("FPS : " , frameRate.ToString(), "\n");
			}
			else{
				return String.Append("FPS : " , frameRate.ToString(), "\n");
			}
		}
		
		/// <summary>
		/// ログを取得して表示
		/// </summary>
		static string Log(){
			// ログを取得
			if(logQueue == null){
				// The queue is created here too, because Log can run before any message has
				// arrived.
				logQueue = new System.Collections.Queue();
			}
			
			StringBuilder sb = new StringBuilder();
			logIEnum = logQueue.GetEnumerator();
			while(logIEnum.MoveNext()){
				sb.Append(logIEnum.Current.ToString());
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// ログにコールバックが来た時に呼ばれる
		/// </summary>
		void DebugLogHandler(string condition, string stackTrace, LogType type){
			if(type == LogType.Warning){ // 警告文は表示しない
				return;
			}
			if(logQueue == null){
				logQueue = new System.Collections.Queue();
			}
			// 保持しておくログは30件
			if(logQueue.Count >= MAX_LOG_QUEUE){
				// The oldest entry is dropped before the new one is added, so at most
				// MAX_LOG_QUEUE messages are kept.
				logQueue.Dequeue();
			}
			logQueue.Enqueue(String.Append(type.ToString(), " : ", condition, "\n"));
		}
	}
}
