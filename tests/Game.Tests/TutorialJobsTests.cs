// The tutorial job: the guide in the lobby and the first level's tutorial, its progress saved and resumed, a level's story dialogue;
// through the Player's host against the server stand-in.
using Player;
using UnityEngine;
using Xunit;

public class TutorialJobsTests : System.IDisposable
{
    // What a new process starts with (not logged in), as the start jobs' tests reset it.
    public TutorialJobsTests() => new StartJobsTests().Dispose();
    // The guide's enemy step leaves the steering axes off (the stand-in keeps that across scenes) and its part buys stay
    // queued in the process's bag: a new process has neither.
    public void Dispose()
    {
        BagManage.Instant.buyQovdInfoDict.Clear();
        ETCInput.SetAxisEnabled("Horizontal", true);
        ETCInput.SetAxisEnabled("Vertical", true);
    }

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
        // steered onto the pickup: the enemy's dialogue, then the skill button's prompt
        var me = BattleManage.Instant.GetPlayer(LoginManage.Instant.suid);
        Assert.True(host.Until(() =>
        {
            var d = (new Vector3(14, 0, -9) - me.transform.position).normalized;
            Input.SetAxis("Horizontal", d.x);
            Input.SetAxis("Vertical", d.z);
            return GameData.Instance.game_jindu == 9;
        }, 20));
        host.Do("axis Horizontal 0");
        host.Do("axis Vertical 0");
        Assert.True(host.Until(() => Page == "小心，敌人出现了！", 3));
        Next(host);
        Next(host);
        Assert.Equal("看我的厉害！", Page);
        Next(host);
        Assert.True(host.Until(() => GameData.Instance.game_jindu == 11 && Canvas.activeSelf, 10));
        host.Do("call GameHUDControl.attackSkillDown");
        Assert.Equal(12, GameData.Instance.game_jindu);
        Assert.False(Canvas.activeSelf);
        // leaving the level saves the progress
        host.Do("call GameHUDControl.backLobby");
        Assert.True(host.Until(() => Account.zdtempo == 13 && Account.jmtempo == 1, 10));
    }

    [Fact]
    public void TheWorkshopStepsAssembleATopAndTheProgressIsSavedOnTheWayToTheLevel()
    {
        var host = Lobby();
        GameData.Instance.ui_jindu = 1;                                 // back from the first level's guide
        GameData.Instance.game_jindu = 13;
        Assert.True(host.Until(() => BagManage.Instant.toupieList.Count > 0, 10));
        host.Do("call LobbyHUDControl.showTask");
        void Do(string c, int step) { for (int k = 0; k < 4 && Canvas.activeSelf; k++) Next(host); host.Do(c); host.RunFor(0.5f); Assert.Equal(step, GameData.Instance.ui_jindu); }
        Do("call tuoluolingjianScript.openTuoluo", 3);
        Assert.Equal("零件分为陀螺心、盔、座、尖四类。", Page);
        for (int part = 0; part < 4; part++)                            // each part: buy the first, its tip, put it on, the next tab
        {
            Do("call tuoluolingjianScript.buyLingjian 0", 4 + part * 4);
            Do("call yindaoTishiScript.queding", 5 + part * 4);
            Do("call tuoluolingjianScript.setZuzhuangShuxing 0", 6 + part * 4);
            if (part < 3) Do("call tuoluolingjianScript.setZuzhuangBiaoqian " + (part + 1), 7 + part * 4);
        }
        Do("call tuoluolingjianScript.zuhe", 19);
        Do("call tuoluolingjianScript.zuhe1", 20);
        Assert.Equal("陀螺组装完成，战斗力提升了！", Page);
        Do("call tuoluolingjianScript.back True", 21);
        Do("call LobbyHUDControl.openLevelInfo", 22);
        Do("call LobbyHUDControl.levelNext", 50);
        Assert.True(host.Until(() => Account.jmtempo == 50 && Account.zdtempo == 13, 10));
    }

    [Fact]
    public void TheUpgradeAndFriendBattleStepsSaveTheGuideAtAFoundMatch()
    {
        var host = Lobby();
        GameData.Instance.ui_jindu = 50;                                // back from the level after the workshop
        GameData.Instance.game_jindu = 13;
        Assert.True(host.Until(() => BagManage.Instant.toupieList.Count > 0, 10));
        host.Do("call LobbyHUDControl.showTask");
        void Do(string c, int step) { for (int k = 0; k < 4 && Canvas.activeSelf; k++) Next(host); host.RunFor(1); host.Do(c); Assert.True(host.Until(() => GameData.Instance.ui_jindu == step, 5), c + " " + GameData.Instance.ui_jindu); }
        Do("call tuoluolingjianScript.openTuoluo", 51);
        Do("call tuoluolingjianScript.openUpStar", 52);
        Do("call tuoluolingjianScript.useItem 1", 53);
        Do("call tuoluolingjianScript.closeUpStar", 54);
        Do("call tuoluolingjianScript.back True", 55);
        Assert.True(host.Until(() => Account.Chips(4, 1) == 0 && Account.Played.gyroexp + Account.Played.gyrolevel > 0, 5));   // the card's use reached the server
        Do("call LobbyHUDControl.openDuizhan", 56);
        Do("call LobbyHUDControl.openGameInfo 0", 57);
        Assert.True(host.Until(() => LobbyHUDControl.Instance.isCreatRoomSucceed));
        host.Do("call haoyouduizhanScript.kaishizhandou");             // no second player: the match fills with AI
        Assert.True(host.Until(() => GameData.Instance.ui_jindu == 58, 30));
        host.Do("call Pipeifangjian.zhunbeijiuxu");
        Assert.True(host.Until(() => Account.jmtempo == 100, 5));
    }

    [Fact]
    public void TheSpaceStepsPutATopAndAnHonourOnTheWallsAndEndTheGuide()
    {
        var host = Lobby();
        // an honour to show: the achievement "设置头像" claimed
        new System.Net.Http.HttpClient().GetStringAsync(HttpDelegate.MySrvicesUrl.mDrawAwardUrl + "{\"suid\":\"" + LoginManage.Instant.suid + "\",\"typeid\":2,\"tyoeprogress\":1,\"receive\":2}").Wait();
        GameData.Instance.ui_jindu = 100;                               // after the friend battle's steps
        Assert.True(host.Until(() => BagManage.Instant.toupieList.Count > 0, 10));
        host.Do("call LobbyHUDControl.showTask");
        void Do(string c, int step) { for (int k = 0; k < 4 && Canvas.activeSelf; k++) Next(host); host.RunFor(1); host.Do(c); Assert.True(host.Until(() => GameData.Instance.ui_jindu == step, 5), c); }
        Do("call LobbyHUDControl.openYuanzheng", 101);
        Assert.Equal("在空间里可以展示陀螺和荣誉，", Page);
        Do("call TuoLuoLieBiao_OBJ_Script.zhanshi", 102);
        Do("call zhanshituoluoObjScript.xuanzhong", 103);
        Assert.True(host.Until(() => Account.jmtempo == 200, 5));
        Do("call YouXiRongYu_OBJ_Script.zhanshi", 104);
        Do("call zhanshirongyuObjScript.xuanzhong", 105);
        Assert.Equal("新手引导到此结束，祝你成为最强的陀螺大师！", Page);
        Do("call KongJianPannelInit.close", 200);
    }

    [Fact]
    public void ARestartResumesTheGuideWhereTheServerSavedIt()
    {
        string device = System.Guid.NewGuid().ToString("N");
        Lobby(device);
        (Account.zdtempo, Account.jmtempo) = (13, 1);                   // saved on leaving the first level
        new StartJobsTests().Dispose();
        var host = Lobby(device);
        Assert.Equal(13, GameData.Instance.game_jindu);
        Assert.Equal(1, GameData.Instance.ui_jindu);
        Assert.Equal("你还没有自己的陀螺，先去工坊组装一个吧。", Page);
    }

    [Fact]
    public void ALevelsStoryDialoguePagesForwardOnInputAndCloses()
    {
        var host = Lobby();
        GameData.Instance.ui_jindu = 200;                               // past the guide
        GameData.Instance.game_jindu = 13;
        Assert.True(host.Until(() => BagManage.Instant.toupieList.Count > 0, 10));   // the tops the loading screen shows
        host.Do("call LobbyHUDControl.levelNext");
        Assert.True(host.Until(() => LoadLevel.sceneName == "LevelNet" && GameHUDControl.Instance != null && ScenarioManager._Instance != null, 30));
        var box = ScenarioManager._Instance.dialogModule[0].dialogBox;
        host.Do("call GameHUDControl.showTalk");
        host.RunFor(0.25f);
        Assert.StartsWith("新来", box.text);                          // typed out
        Next(host);
        Assert.Equal("新来的？让我看看你有几分本事！", box.text);        // a tap shows the whole page
        Next(host);
        Assert.StartsWith("放马", box.text);                          // the next speaker's page
        Next(host);
        Assert.Equal("放马过来吧！", box.text);
        Assert.True(ScenarioManager._Instance.canvas.activeSelf);
        Next(host);
        Assert.False(ScenarioManager._Instance.canvas.activeSelf);
    }
}
