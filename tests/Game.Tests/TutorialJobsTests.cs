// Job J20: the guide in the lobby and the first level's tutorial, its progress saved and resumed, a level's story dialogue;
// through the Player's host against the server stand-in.
using Player;
using UnityEngine;
using Xunit;

public class TutorialJobsTests
{
    // What a new process starts with (not logged in), as the start jobs' tests reset it.
    public TutorialJobsTests() => new StartJobsTests().Dispose();

    static GameServer.Acc Account => ((System.Collections.Generic.Dictionary<string, GameServer.Acc>)typeof(GameServer.Server)
        .GetField("accounts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(TestGame.Server))[LoginManage.Instant.suid];
    static GameObject Canvas => ScenarioManager_YD._Instance.canvas;
    static string Page => ScenarioManager_YD._Instance.dialogModule[0].dialogBox.text;

    static Host Lobby(string device = null)
    {
        var host = TestGame.Boot(device);
        Assert.True(host.Until(() => LoginManage.Instant.isLogin, 60));
        host.Do("call StartHUDControl.enter");
        Assert.True(host.Until(() => LobbyHUDControl.Instance != null && ScenarioManager_YD._Instance != null && Canvas.activeSelf, 30));
        return host;
    }

    // A tap once the page has shown (the game takes none in its first 0.2 s).
    static void Next(Host host)
    {
        host.RunFor(0.3f);
        host.Do("key Mouse0");
        host.RunFor(0.3f);
    }

    [Fact]
    public void ANewAccountWalksTheLobbyGuideIntoTheFirstLevelsTutorial()
    {
        var host = Lobby();
        Assert.Equal("欢迎来到陀螺的世界！我是你的导师。", Page);
        Next(host);
        Assert.Equal("先带你熟悉一下大厅吧。", Page);
        Next(host);
        Assert.False(Canvas.activeSelf);
        Assert.True(LobbyHUDControl.Instance.yindao[0].activeSelf);
        host.Do("call LobbyHUDControl.openLevelInfo");
        Assert.Equal(1, GameData.Instance.ui_jindu);
        // in battle: the launch button's prompt, the joystick's, the shield's, the boost's
        Assert.True(host.Until(() => GameHUDControl.Instance != null && Canvas.activeSelf, 40));
        host.Do("click ScenarioManager_YD/fashe");
        Assert.Equal(1, GameData.Instance.game_jindu);
        Assert.True(host.Until(() => GameData.Instance.game_jindu == 2 && Canvas.activeSelf, 20));
        host.Do("call GameHUDControl.setTutorial_closeTalk");
        Assert.True(host.Until(() => GameData.Instance.game_jindu == 5 && Canvas.activeSelf, 10));
        host.Do("click ScenarioManager_YD/canvas/hudun");
        Assert.True(host.Until(() => GameData.Instance.game_jindu == 7 && Canvas.activeSelf, 10));
        host.Do("click ScenarioManager_YD/canvas/jiasu");
        Assert.Equal(8, GameData.Instance.game_jindu);
        Assert.False(Canvas.activeSelf);
        Assert.Single(CreatBall.Instant.propDict);                      // the pickup the guide leads to
    }

    [Fact]
    public void ProgressReachesTheServerAndARestartResumesTheGuide()
    {
        string device = System.Guid.NewGuid().ToString("N");
        var host = Lobby(device);
        GameData.Instance.ui_jindu = 22;                                // the workshop steps done, the level list open
        host.Do("call LobbyHUDControl.levelNext");
        Assert.True(host.Until(() => Account.jmtempo == 50, 10));
        new StartJobsTests().Dispose();
        host = Lobby(device);
        Assert.Equal(50, GameData.Instance.ui_jindu);
        Assert.Equal("你获得了经验卷，用它来强化你的陀螺吧。", Page);
    }
}
