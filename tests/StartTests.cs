using UnityEngine;
using Xunit;

/// <summary>
/// The start, logging in and signing up, through the game's own network stack
/// against the game server stand-in: the handshake, RC4 both ways, the batch after login.
/// </summary>
public class StartTests
{
	[Fact]
	public void StartShowsTheServerListAndLogsTheReturningPlayerIn()
	{
		TestGame.Start();
		Assert.Equal(new[] { "Local" }, TestGame.ServerRows);
		Assert.Equal("Racer", TestGame.StartedAs);
		// The picked server is remembered for the next start.
		Assert.Equal(1, Utils.GetRecentServer());
	}

	[Fact]
	public void LogInWithTheRightPassword()
	{
		GameUser user = TestGame.LogIn("j2", password: "secret", nickname: "Driver");
		Assert.Equal("Driver", user.m_br.nickname);
		Assert.True(Net.Instance.CanReconnect);
		// The car the server gave came through ReturnVehicleInfo, after a dozen RC4 replies.
		Assert.Single(user.m_vehicles.cars);
		Assert.Equal("j2", Utils.GetAccount());
	}

	[Fact]
	public void WrongPasswordShowsTheServersError()
	{
		TestGame.LogIn("j2wrong", password: "secret");
		LoginHelper.Instance.InputUserInfo("j2wrong", "guess", LoginOperateType.Login);
		MainStart.manager.Login();
		Assert.True(TestGame.Pump(() => TestGame.Tip != null));
		Assert.Equal(ServerCodeDB.GetCodeInfo(GameServerStandIn.GameServer.WrongPassword), TestGame.Tip);
		// The link closes asynchronously.
		Assert.True(TestGame.Pump(() => !Net.Instance.IsConnected));
	}

	[Fact]
	public void SignUpThenNameTheRole()
	{
		TestGame.Start();
		GameObject signup = GameStart.signupPanel.gameObject;
		TestGame.Child(signup, "input/idinput/account/Label").AddComponent<UILabel>().text = "newbie";
		TestGame.Child(signup, "input/pwdinput/pwd").AddComponent<UIInput>().value = "pw2";
		UIInput repeat = TestGame.Child(signup, "input/pwdinput2/pwd").AddComponent<UIInput>();
		TestGame.Child(GameStart.namePanel.gameObject, "input/idinput/account/Label").AddComponent<UILabel>().text = "Rookie";
		GameStart.Transmit(ViewIndex.SIGNUPVIEW);
		signupEvents ok = TestGame.Child(signup, "ok").AddComponent<signupEvents>();
		// The password repeated differently: the game says so, and signs nobody up.
		repeat.value = "pw3";
		ok.SendMessage("OnClick");
		Assert.Equal(ServerCodeDB.GetCodeInfo(106), TestGame.Tip);
		Assert.Equal(ViewIndex.SIGNUPVIEW, GameStart.curr);
		MainStart.tipPanel.gameObject.SetActive(false);
		repeat.value = "pw2";
		ok.SendMessage("OnClick");
		// A new account has no role yet: the login answers 50039 and the name screen shows.
		Assert.True(TestGame.Pump(() => GameStart.curr == ViewIndex.NAMEVIEW), "tip: " + TestGame.Tip);
		GameStart.namePanel.gameObject.AddComponent<confirmEvents>().SendMessage("OnClick");
		GameUser user = Singleton<GameUser>.Instance;
		Assert.True(TestGame.Pump(() => user.m_br.nickname == "Rookie" && user.Status == UserStatus.INITED), "tip: " + TestGame.Tip);
		Assert.Equal("newbie", Utils.GetAccount());
	}
}
