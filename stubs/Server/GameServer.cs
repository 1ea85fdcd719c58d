// Stand-in for the game's web server: answers the game's form posts on loopback and keeps the
// data in memory. Start: dotnet run --project stubs/Server -- http://127.0.0.1:8080/
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

namespace ObveZa.Server
{
	public class GameServer
	{
		public class Score { public string deviceId; public int point; public DateTime time; }
		readonly HttpListener listener = new HttpListener();
		public readonly Dictionary<string, NameValueCollection> users = new Dictionary<string, NameValueCollection>();
		public readonly List<NameValueCollection> actions = new List<NameValueCollection>();
		public readonly List<NameValueCollection> logins = new List<NameValueCollection>();
		public readonly List<Score> scores = new List<Score>();

		public GameServer(string prefix)
		{
			listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
		}

		public static void Main(string[] args)
		{
			string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
			new GameServer(prefix).Start();
			Console.WriteLine("Game server stand-in listening on " + prefix);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			new Thread(() =>
			{
				while(listener.IsListening)
				{
					try { Answer(listener.GetContext()); }
					catch(HttpListenerException) {}
					catch(ObjectDisposedException) {}
				}
			}) { IsBackground = true }.Start();
		}

		public void Stop() { listener.Close(); }

		void Answer(HttpListenerContext context)
		{
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			NameValueCollection form = HttpUtility.ParseQueryString(body);
			object answer = null;
			lock(this) answer = Handle(context.Request.Url.AbsolutePath, form);
			context.Response.StatusCode = answer == null ? 404 : 200;
			byte[] bytes = Encoding.UTF8.GetBytes(answer == null ? "{\"status\":false}" : JsonSerializer.Serialize(answer));
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		object Handle(string path, NameValueCollection form)
		{
			if(path.EndsWith("/user/updateUserStatus")) users[form["device_id"] ?? ""] = form;
			else if(path.EndsWith("/history/insertUserAction")) actions.Add(form);
			else if(path.EndsWith("/history/insertUserLogin")) logins.Add(form);
			else if(path.EndsWith("/battle/insertUserScore"))
				scores.Add(new Score { deviceId = form["device_id"], point = int.Parse(form["user_value01"] ?? "0"), time = DateTime.Now });
			else if(path.EndsWith("/battle/loadRankingList")) return new { status = true, rankList = Ranking(int.Parse(form["period"] ?? "0")) };
			else return null;
			return new { status = true };
		}

		// period 0: all, 1: today, 2: yesterday; the best point of each device, best first.
		object[] Ranking(int period)
		{
			DateTime today = DateTime.Today;
			return scores
				.Where(s => period == 0 || (period == 1 && s.time.Date == today) || (period == 2 && s.time.Date == today.AddDays(-1)))
				.GroupBy(s => s.deviceId)
				.Select(g => g.OrderByDescending(s => s.point).First())
				.OrderByDescending(s => s.point)
				.Select((s, i) =>
				{
					NameValueCollection user;
					users.TryGetValue(s.deviceId ?? "", out user);
					return (object)new { rankNo = i + 1, point = s.point, userName = user?["user_name"], countryCode = user?["country_code"], insertTime = s.time.ToString("yyyy-MM-dd HH:mm") };
				})
				.ToArray();
		}
	}
}
