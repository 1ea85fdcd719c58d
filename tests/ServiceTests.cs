/*
 * Sends one user action and one login through Service to a local GameServer, waits until both
 * arrive, and checks that each value was posted under its key.
 */
using System.Linq;
using ObveZa.Scene.Main;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void UserActionAndLoginReachTheServerWithTheirFields()
	{
		Game.Start();
		ObveZa.Server.GameServer server = Game.Serve();
		Service.InsertUserAction(null, null, "dev", 4, 1, 2, 3, 5, 6, 7, 8).Start();
		Service.InsertUserLogin("dev", 99).Start();
		Game.Until(() => server.actions.Count == 1 && server.logins.Count == 1);
		// The positional arguments map 4 to ActionCategory, 1 to 3 to the action states, 5 to 7 to
		// the user states, and 8 to AppVer.
		Assert.Equal(new[] { "dev", "4", "1", "2", "3", "5", "6", "7", "8" }, new[] { Post.DeviceId, Post.ActionCategory, Post.ActionState01, Post.ActionState02, Post.ActionState03, Post.UserState01, Post.UserState02, Post.UserState03, Post.AppVer }.Select(k => server.actions[0][k]));
		Assert.Equal(("dev", "99"), (server.logins[0][Post.DeviceId], server.logins[0][Post.TotalPlayTime]));
	}
}
