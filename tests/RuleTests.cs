/*
 * Exercises gameplay rules through the Main scene's static services: saving and reloading
 * endless-mode records, stepping sound pitch, handling missing clips, failed JSON requests, and
 * converting between vector, rect and point types. Every test except the conversion one calls
 * Game.Start first.
 */
using ObveZa.Basic;
using ObveZa.MonoBehaviour.WWW.Json;
using ObveZa.Scene.Main;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void RecordsAreKeptBestFirstAndSurviveARestart()
	{
		Game.Start();
		Assert.True(SaveAndLoad.SaveEndlessData(1, 50));
		Assert.True(SaveAndLoad.SaveEndlessData(1, 120));
		// SaveEndlessData returns true only for a new best. 80 is below 120, and a second 120 only
		// ties it, but both saves still count as plays.
		Assert.False(SaveAndLoad.SaveEndlessData(1, 80));
		Assert.False(SaveAndLoad.SaveEndlessData(1, 120));
		// Eight more saves raise the play count to 4 + 8 = 12. Only the ten highest of the
		// fourteen scores are kept, so 2 and 1 drop out while the duplicate 120 stays.
		for(int i = 1; i <= 8; i++) SaveAndLoad.SaveEndlessData(1, i);
		// Resetting before the load means the records must come back from storage rather than from
		// memory.
		Engine.Reset();
		SaveAndLoad.EndlessData data = SaveAndLoad.LoadEndlessData();
		Assert.Equal(12, data.playCount);
		Assert.Equal(new[] { 120, 120, 80, 50, 8, 7, 6, 5, 4, 3 }, System.Array.ConvertAll(data.recordList, r => r.score));
	}

	[Fact]
	public void SoundManagerClampsPitchStepsAndSkipsMissingSources()
	{
		Game.Start();
		Assert.Equal(1.5f, SoundManager.PlaySE(SoundManager.SE.Jump, 1.5f).pitch);
		// The stepped pitch is clamped to the 0.5 to 1.2 range, so this +0.5 step lands on the 1.2
		// ceiling.
		Assert.Equal(1.2f, SoundManager.AddPitchPlaySE(SoundManager.SE.Button, 0.5f, 0.5f, 1.2f).pitch);
		// A -2 step drops below the floor and clamps to 0.5, and the clip still plays.
		AudioSource low = SoundManager.AddPitchPlaySE(SoundManager.SE.Button, -2f, 0.5f, 1.2f);
		Assert.Equal(0.5f, low.pitch);
		Assert.True(low.isPlaying);
		// A plain PlaySE leaves the stepped pitch in place.
		Assert.Equal(0.5f, SoundManager.PlaySE(SoundManager.SE.Button).pitch);
		Assert.Equal(2f, SoundManager.AddPitchPlayBGM(SoundManager.BGM.Normal, 1.5f, 0.5f, 2f).pitch);
		// A cleared clip slot, like a BGM value with no slot, yields null instead of a source.
		SoundManager.Instance.se[(int)SoundManager.SE.Jump] = null;
		Assert.Null(SoundManager.PlaySE(SoundManager.SE.Jump));
		Assert.Null(SoundManager.PlayBGM((SoundManager.BGM)5));
	}

	[Fact]
	public void FailedRequestsCallFailureAndGiveNoJson()
	{
		Game.Start();
		// The request must fail on both passes, first with no server running and then with one
		// that has no route for the path.
		foreach(bool withServer in new[] { false, true })
		{
			if(withServer) Game.Serve();
			bool failed = false, succeeded = false;
			JsonOperation operation = JsonManager.Create(ObveZa.MonoBehaviour.WWW.Master.URL.Main + "/unknown", () => succeeded = true, () => failed = true);
			operation.Start();
			Game.Until(() => failed || succeeded);
			Assert.True(failed);
			Assert.Null(operation.GetJson<object>());
		}
	}

	[Fact]
	public void VectorsConvertBetweenRectsPointsAndVectors()
	{
		Assert.Equal(new Vector2(1, 2), (Vector2)new UnityEngine.Rect(1, 2, 3, 4).ToVector2());
		Assert.Equal(new Vector3(1, 2, 3), new UnityEngine.Rect(1, 2, 3, 4).ToVector3());
		UnityEngine.Rect rect = new Vector3(5, 6, 7).ToRect();
		Assert.Equal((5f, 6f, 7f, 0f), (rect.x, rect.y, rect.width, rect.height));
		rect = new Vector2(8, 9).ToRect();
		Assert.Equal((8f, 9f, 0f, 0f), (rect.x, rect.y, rect.width, rect.height));
		Point point = new Vector2(3, 4).ToPoint();
		Assert.Equal((3f, 4f), (point.x, point.y));
		Assert.Equal(new Vector3(3, 4, 0), point.ToVector3());
		Assert.Equal(new Vector3(-1, -1, -1), Vector.OneMinus);
	}
}
