using System;
using System.IO;
using System.Linq;
using ObveZa.Example;
using ObveZa.MonoBehaviour.Camera;
using ObveZa.Scene.EndlessMain;
using ObveZa.Scene.EndlessRanking;
using ObveZa.Scene.Main;
using ObveZa.Scene.Title;
using UnityEngine;
using Xunit;

public class JobTests
{
	/// <summary>
	/// Two frames: each Step runs Start and then Update for live behaviours, so the new scene's
	/// components have started and updated before the test reads them.
	/// </summary>
	static void Load(SceneManager.Scene scene)
	{
		SceneManager.Load(scene);
		Game.Frames(2);
	}

	/// <summary>
	/// A path that matches no active object makes GameObject.Find return null, and the lookup then
	/// throws a NullReferenceException, which fails the test.
	/// </summary>
	static string Label(string path) { return Game.Find<UILabel>(path).text; }

	/// <summary>
	/// The character's x and y rotation are compared after rounding to three decimal places. Twelve
	/// frames after the tap are 0.4 s, less than the AudioSource stub's default length of 1, so a
	/// non-looping jump sound started by the tap is still playing.
	/// </summary>
	[Fact]
	public void EndlessRunScoresScrollsDropsObjectsAndJumpsOnTap()
	{
		Game.Start();
		Load(SceneManager.Scene.EndlessMain);
		Character character = Game.Find<Character>("Center/Character");
		Program.Tap();
		Game.Frames(12);
		Assert.Equal(120, character.transform.localPosition.x, 3);
		Assert.Equal(180, character.transform.localEulerAngles.y);
		Assert.Equal(Character.Mode.Run, character.mode);
		Assert.True(SoundManager.Instance.se[(int)SoundManager.SE.Jump].isPlaying);
		character.mode = Character.Mode.Slide;
		// A finger is held at the centre of the default 640 by 960 screen through Began and two
		// Stationary frames. The mode set to Slide just before must still be Slide afterwards.
		foreach(TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Stationary })
		{
			Engine.SetTouches(new Touch(new Vector2(320, 480), phase));
			Game.Frames(1);
		}
		// Clearing the touches keeps later frames from seeing a held finger.
		Engine.SetTouches();
		Assert.Equal(Character.Mode.Slide, character.mode);
		int score = int.Parse(Label("Center/ScoreManager/Score"));
		Assert.True(score > 0);
		Transform wall = GameObject.Find("Center/Wall/Wall1").transform;
		// The wall's y is read before three more frames, and both the drop and the higher score
		// are expected over those same frames.
		float wallY = wall.localPosition.y;
		Game.Frames(3);
		Assert.True(wall.localPosition.y < wallY);
		Assert.True(int.Parse(Label("Center/ScoreManager/Score")) > score);
		GameObject falling = null;
		// Polls for up to ten seconds of real time for a Left or Right clone under
		// FallingObjectManager; the assignment inside the lambda keeps the one found.
		Game.Until(() => (falling = GameObject.Find("FallingObjectManager/Left(Clone)") ?? GameObject.Find("FallingObjectManager/Right(Clone)")) != null);
		Assert.Contains(falling.GetComponent<UISprite>().spriteName, new[] { "stone", "ball" });
		// Object's == treats a destroyed object as null, so this waits until the falling clone has
		// been destroyed.
		Game.Until(() => falling == null);
	}

	[Fact]
	public void GameOverShowsTheResultSavesTheRecordAndSendsTheScore()
	{
		Game.Start();
		ObveZa.Server.GameServer server = Game.Serve();
		Load(SceneManager.Scene.EndlessMain);
		EndlessMainManager manager = Game.Find<EndlessMainManager>("EndlessMainManager");
		// Frames run with no touches set until the manager reaches Result, within Game.Until's
		// ten-second limit.
		Game.Until(() => manager.mode == EndlessMainManager.Mode.Result);
		int score = (int)manager.score.score;
		// Physics.Step only moves bodies that are not kinematic.
		Assert.False(manager.character.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal("result_new_record", Game.Find<UISprite>("Result/Title").spriteName);
		Game.Frames(10);
		// Ten frames into the result the label lies strictly between 0 and the final score, and
		// thirty frames later it equals that score, so the label is expected to count up.
		Assert.InRange(int.Parse(Label("Result/Score")), 1, score - 1);
		Game.Frames(30);
		Assert.Equal(score.ToString(), Label("Result/Score"));
		// The preferences were empty after Game.Start, so the first saved record can only come
		// from this run.
		Assert.Equal(score, SaveAndLoad.LoadEndlessData().recordList[0].score);
		// Requests go through WWW, whose posts complete on a separate task, so the test steps
		// frames until the server holds one score and one action.
		Game.Until(() => server.scores.Count == 1 && server.actions.Count == 1);
		Assert.Equal(score, server.scores[0].point);
		Assert.Equal(score.ToString(), server.actions[0][Post.ActionState03]);
	}

	[Fact]
	public void PausePanelOpensAndClosesWithItsTweens()
	{
		Game.Start();
		Load(SceneManager.Scene.EndlessMain);
		// SendMessage logs an error, rather than throwing, when no MonoBehaviour on the object has
		// the method.
		GameObject.Find("EndlessMainManager").SendMessage("Pause");
		GameObject panel = GameObject.Find("UI Root/Pause");
		// Center must be hidden while the pause panel is open.
		Assert.Null(GameObject.Find("UI Root/Center"));
		Game.Frames(10);
		// Vector3 equality accepts a difference under 1e-5, so the opening tween only needs to
		// come that close to a scale of one.
		Assert.Equal(Vector3.one, panel.transform.localScale);
		Assert.False(panel.GetComponent<Pause>().open.enabled);
		panel.SendMessage("Close");
		Game.Frames(10);
		Assert.False(panel.activeSelf);
		Assert.NotNull(GameObject.Find("UI Root/Center"));
	}

	[Fact]
	public void LocalRankingListsRecordsBestFirst()
	{
		Game.Start();
		PlayerPrefs.SetString(SaveAndLoad.UserDataKey, "{\"deviceId\":\"a\",\"countryCode\":\"JP\"}");
		SaveAndLoad.SaveEndlessData(1, 50);
		SaveAndLoad.SaveEndlessData(1, 120);
		Load(SceneManager.Scene.EndlessRanking);
		Assert.Equal(new[] { "1th", "120m", "Player", "JP" }, new[] { "Number", "Point", "Name", "Country" }.Select(n => Label("Index(Clone) 1/" + n)));
		// The record was saved during this test, so its date is today's in yyyy/MM/dd form.
		Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), Label("Index(Clone) 1/Date"));
		Assert.Equal("jp", Game.Find<UISprite>("Index(Clone) 1/Flag").spriteName);
		Assert.Equal("50m", Label("Index(Clone) 2/Point"));
	}

	[Fact]
	public void WorldRankingComesFromTheServerAndShowsNetworkErrors()
	{
		Game.Start();
		ObveZa.Server.GameServer server = Game.Serve();
		// Each user is registered by rewriting the user data with that user's device id and then
		// sending the name and score. The value InsertUserScore returns is started by hand.
		foreach((string device, string name, int point) in new[] { ("a", "Ann", 100), ("b", "Bob", 300) })
		{
			PlayerPrefs.SetString(SaveAndLoad.UserDataKey, "{\"deviceId\":\"" + device + "\",\"countryCode\":\"US\"}");
			SaveAndLoad.UpdateUserStatus(name);
			EndlessRankingManager.InsertUserScore(point).Start();
		}
		Game.Until(() => server.scores.Count == 2 && server.users.Count == 2);
		Load(SceneManager.Scene.EndlessRanking);
		GameObject manager = GameObject.Find("EndlessRankingManager");
		manager.SendMessage("OnClickAllButton");
		// The loading message must be there right after the click, before any frame has run.
		Assert.NotNull(GameObject.Find("Message/Loading"));
		Game.Until(() => GameObject.Find("Index(Clone) 2") != null);
		Assert.Null(GameObject.Find("Message/Loading"));
		Assert.Equal(new[] { "1th", "300m", "Bob", "US" }, new[] { "Number", "Point", "Name", "Country" }.Select(n => Label("Index(Clone) 1/" + n)));
		Assert.Equal("Ann", Label("Index(Clone) 2/Name"));
		Assert.Equal("us", Game.Find<UISprite>("Index(Clone) 2/Flag").spriteName);
		// All is clicked again and then Local at once. The rows must vanish immediately and stay
		// gone after the pending request's JSON has arrived and one more frame has run.
		manager.SendMessage("OnClickAllButton");
		manager.SendMessage("OnClickLocalButton");
		Assert.Null(GameObject.Find("Index(Clone) 1"));
		EndlessRankingManager ranking = manager.GetComponent<EndlessRankingManager>();
		Game.Until(() => ranking.operation.GetJson<object>() != null);
		Game.Frames(1);
		Assert.Null(GameObject.Find("Index(Clone) 1"));
		manager.SendMessage("OnClickYesterdayButton");
		Game.Until(() => GameObject.Find("Message/Loading") == null);
		Assert.Null(GameObject.Find("Index(Clone) 1"));
		manager.SendMessage("OnClickLocalButton");
		// From here on, requests go to a port with no listener, so the World request must end in
		// the NetworkError message.
		Game.NoServer();
		manager.SendMessage("OnClickWorldButton");
		Assert.Equal("radio_on", Game.Find<UISprite>("UI Root/Yesterday").spriteName);
		Game.Until(() => GameObject.Find("Message/NetworkError") != null);
	}

	[Fact]
	public void NameChangeSavesTheNameAndSendsStatusAndBestScore()
	{
		Game.Start();
		ObveZa.Server.GameServer server = Game.Serve();
		// A record of 80 is saved before the scene loads, and the test expects the name change to
		// send 80 as the best score.
		SaveAndLoad.SaveEndlessData(1, 80);
		Load(SceneManager.Scene.EndlessRanking);
		Game.Find<UIInput>("NameInput").text = "Zed";
		GameObject.Find("EndlessRankingManager").SendMessage("ChangeName");
		// The device id read after ChangeName keys the server's users table.
		string device = SaveAndLoad.GetUserData().deviceId;
		Assert.Equal("Zed", SaveAndLoad.GetUserData().userName);
		Game.Until(() => server.users.ContainsKey(device) && server.scores.Count == 1);
		Assert.Equal("Zed", server.users[device][Post.UserName]);
		Assert.Equal(80, server.scores[0].point);
	}

	[Fact]
	public void SpeakerMuteIsSavedAndReadBackAtTheNextStart()
	{
		Game.Start();
		// One frame lets the title's components start before the click.
		Game.Frames(1);
		GameObject.Find("Speaker").SendMessage("OnClick");
		Assert.Equal("speaker_off", Game.Find<UISprite>("Speaker").spriteName);
		Assert.True(SoundManager.Instance.se.Concat(SoundManager.Instance.bgm).All(s => s.mute));
		// Scenes.Start runs again without Game.Start, so the preferences file is not deleted and
		// the mute must be read back.
		Scenes.Start();
		Game.Frames(1);
		Assert.True(Game.Find<Speaker>("Speaker").isMute);
		Assert.True(SoundManager.Instance.bgm.All(s => s.mute));
		// A second click unmutes, and after another start no sound effect source is muted.
		GameObject.Find("Speaker").SendMessage("OnClick");
		Scenes.Start();
		Game.Frames(1);
		Assert.DoesNotContain(SoundManager.Instance.se, s => s.mute);
	}

	[Fact]
	public void BgmSwitchesOnEnteringAndLeavingEndlessMain()
	{
		Game.Start();
		SoundManager sound = SoundManager.Instance;
		Load(SceneManager.Scene.EndlessMain);
		Assert.True(sound.bgm[(int)SoundManager.BGM.Endless].isPlaying);
		// Loading Title keeps the same SoundManager, and there is still only one object of that
		// name, so the new scene did not add a second one.
		Load(SceneManager.Scene.Title);
		Assert.Same(sound, SoundManager.Instance);
		Assert.Single(Engine.Objects, o => o.name == "SoundManager");
		Assert.False(sound.bgm[(int)SoundManager.BGM.Endless].isPlaying);
		Assert.True(sound.bgm[(int)SoundManager.BGM.Normal].isPlaying);
		Assert.True(sound.bgm[(int)SoundManager.BGM.Normal].loop);
	}

	[Fact]
	public void CameraFitsTheDesignAreaAndUIRootScalesToTheView()
	{
		Game.Start();
		UnityEngine.Camera camera = Game.Find<UnityEngine.Camera>("Main Camera");
		Assert.Equal((0f, 1f), (camera.rect.x, camera.rect.width));
		Assert.Equal(640f / 1136 / (320f / 480), camera.rect.height, 4);
		Assert.Equal((1 - camera.rect.height) / 2, camera.rect.y, 4);
		Assert.Equal(1 / 240f, GameObject.Find("UI Root").transform.localScale.x, 6);
		Assert.Equal(1 / 240f, GameObject.Find("UI Root").transform.localScale.y, 6);
		// After a switch to 1136 by 640 and one frame, the roles swap: the height is full, the
		// width is (640/1136)·(320/480) ≈ 0.376 and x ≈ 0.312.
		Engine.SetScreen(1136, 640);
		Game.Frames(1);
		Assert.Equal((0f, 1f), (camera.rect.y, camera.rect.height));
		Assert.Equal(640f / 1136 * (320f / 480), camera.rect.width, 4);
		Assert.Equal((1 - camera.rect.width) / 2, camera.rect.x, 4);
	}

	[Fact]
	public void ProfilerShowsMemoryFpsAndTheLastThirtyLogLines()
	{
		Game.Start();
		for(int i = 0; i < 35; i++) Debug.Log("line " + i.ToString("D2"));
		Debug.LogWarning("a warning");
		Game.Frames(1);
		string text = Game.Find<GUIText>("Debug/Text").text;
		Assert.StartsWith("Memory : ", text);
		Assert.Contains("\nFPS : ", text);
		Assert.Contains("Log : line 34\n", text);
		Assert.Contains("Log : line 05\n", text);
		Assert.DoesNotContain("line 04", text);
		Assert.DoesNotContain("a warning", text);
	}

	[Fact]
	public void UIHelpersOpenTheUrlAndSwitchAndToggleThePanel()
	{
		Game.Start();
		// The Application stub's OpenURL only writes the URL to the console, so output is captured
		// around the click and restored in finally for later tests.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { GameObject.Find("Link").SendMessage("OnClick"); }
		finally { Console.SetOut(console); }
		Assert.Contains("OpenURL: http://www.example/", output.ToString());
		GameObject.Find("HelpButton").SendMessage("Switch");
		GameObject help = GameObject.Find("UI Root/Help");
		Assert.NotNull(help);
		help.SendMessage("Toggle");
		Assert.False(help.activeSelf);
	}
}
