// Jobs J1-J5: launch, log in, enter the lobby, profile, settings; through the Player's host against the server stand-in.
using System;
using Player;
using UnityEngine;
using Xunit;

public class StartJobsTests : IDisposable
{
    // What a new process starts with: not logged in, no saved account, first start, default settings.
    public StartJobsTests() => Dispose();
    public void Dispose()
    {
        typeof(LoginManage).GetField("instant", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        typeof(LoadLevel).GetProperty("sceneName").SetValue(null, null);
        SdkControl.isUidGet = false;
        GameData.save_Suid = GameData.save_Account = GameData.save_Passwold = null;
        SaveData.gameNum = 0;
        GameData.yinyue = GameData.yinxiao = GameData.zhendong = 1;
    }

    static bool Shows(Host host, string text) => host.Execute("show").Contains(text);
    // Types into the field the script shows (the Player's set command, at that object's path).
    static void Type(Host host, Component field, string text)
    {
        string path = field.name;
        for (var t = field.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        host.Do("set " + path + " " + text);
    }
    static bool Online(string suid) => ((System.Collections.IDictionary)typeof(GameServer.Server).GetField("online", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(TestGame.Server)).Contains(suid);

    static Host LoggedIn(string device = null)
    {
        var host = TestGame.Boot(device);
        Assert.True(host.Until(() => LoginManage.Instant.isLogin && Online(LoginManage.Instant.suid), 60));
        return host;
    }

    [Fact]
    public void LaunchReachesTheTitleScreenWithTheServersSwitches()
    {
        GameData.kaiguan_ziyuan = 0;
        var host = TestGame.Boot();
        Assert.True(SdkControl.isUidGet);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, MyData.myUid);
        Assert.True(host.Until(() => GameData.kaiguan_ziyuan == 1, 60));   // getCs answered "1,0,1,1,0,0"
        host.Do("call StartHUDControl.tiaoguo");
        Assert.True(fengmianScript.Instance.cg2.activeSelf);
        host.Do("call StartHUDControl.setTongyi");
        host.Do("call StartHUDControl.enter");
        host.RunFor(0.2f);
        Assert.True(Shows(host, "请先同意用户协议"));
    }

    [Fact]
    public void GuestLogsInOnTheFirstStartAndComesOnline()
    {
        var host = LoggedIn();
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, LoginManage.Instant.loginData.uid);
        Assert.Equal("127.0.0.1", BattleManage.Instant.battleAddress.ip);
        Assert.True(Shows(host, "nichengText text=\"无账号\""));
        Assert.True(StartHUDControl.Instance.xieyiPanel.activeSelf);     // the agreement, on the first start
    }

    [Fact]
    public void AccountLoginAndItsRefusals()
    {
        string account = "acc" + Environment.TickCount;
        TestGame.Server.AddAccount(account, "pw1");
        var host = LoggedIn();
        void Login(string a, string p)
        {
            Type(host, qiehuanzhenghaoScript.Instance.zhanghaoText, a);
            Type(host, qiehuanzhenghaoScript.Instance.mimaText, p);
            host.Do("call qiehuanzhenghaoScript.denglu");
        }
        Login("nobody", "pw1");
        Assert.True(host.Until(() => Shows(host, "账号不存在")), host.Execute("show"));
        Login(account, "wrong");
        Assert.True(host.Until(() => Shows(host, "密码错误")));
        Login(account, "pw1");
        Assert.True(host.Until(() => Shows(host, "nichengText text=\"" + account + "\"")));
        Assert.True(host.Until(() => Online(LoginManage.Instant.suid)));
    }

    [Fact]
    public void NoServerOpensTheRetryPanelAndRetryLogsIn()
    {
        var host = TestGame.Boot();
        string url = HttpDelegate.MySrvicesUrl.mLoginUrl;
        HttpDelegate.MySrvicesUrl.mLoginUrl = "http://127.0.0.1:9/JalleNix-Gyro/Login.do?config=";
        host.Do("call StartHUDControl.tiaoguo");
        Assert.True(host.Until(() => StartHUDControl.Instance.chongshiPanel.activeSelf, 60));
        HttpDelegate.MySrvicesUrl.mLoginUrl = url;
        host.Do("call StartHUDControl.chongshi");
        Assert.True(host.Until(() => LoginManage.Instant.isLogin));
    }

    [Fact]
    public void EnteringBeforeLoginIsRefused()
    {
        var host = TestGame.Boot();
        string url = HttpDelegate.MySrvicesUrl.mLoginUrl;
        HttpDelegate.MySrvicesUrl.mLoginUrl = "http://127.0.0.1:9/JalleNix-Gyro/Login.do?config=";
        host.Do("call StartHUDControl.enter");
        host.RunFor(0.2f);
        HttpDelegate.MySrvicesUrl.mLoginUrl = url;
        Assert.True(Shows(host, "请先登录"));
        Assert.Equal("StartHUD", LoadLevel.sceneName);
    }

    static Host InLobby(string device = null)
    {
        var host = LoggedIn(device);
        host.Do("call StartHUDControl.enter");
        Assert.True(host.Until(() => LobbyHUDControl.Instance != null && LobbyHUDControl.Instance.hongdian[4].activeSelf, 60));
        return host;
    }

    [Fact]
    public void EnteringShowsTheServersRecordAndTheLoadsRedDots()
    {
        var host = InLobby();
        var me = LoginManage.Instant.loginData;
        var lobby = LobbyHUDControl.Instance;
        Assert.Equal(me.name, lobby.myName.text);
        Assert.Equal(GameData.Instance.getDuanwei(me.grading), lobby.myLv.text);
        Assert.Equal(me.surplusintegral + "/" + me.arenaintegralMax, lobby.myExp.text);
        Assert.True(host.Until(() => Gold.Instance.text.text == "1000" && Diamond.Instance.text.text == "100"));
        Assert.Equal("战斗力：1300", lobby.myPower.text);
        Assert.True(host.Until(() => Shows(host, "tuoluoName text=\"我的陀螺\"")));   // the tops loaded on entering
        Assert.True(host.Until(() => lobby.hongdian[1].activeSelf));                   // sign-in open today; [4] the welcome mail
    }

    [Fact]
    public void SettingsAreSavedAndReadBackOnTheNextStart()
    {
        string device = Guid.NewGuid().ToString("N");
        var host = InLobby(device);
        var shop = Shop.Instance;
        host.Do("call LobbyHUDControl.openHelp 0");
        Assert.True(shop.yinyueOnOff[1].activeSelf && shop.zhendongOnOff[1].activeSelf);
        host.Do("call Shop.setYinyue");
        host.Do("call Shop.setZhendong");
        Assert.True(shop.yinyueOnOff[0].activeSelf && shop.zhendongOnOff[0].activeSelf);
        Dispose();                                  // a new process: the defaults, then what the device saved
        host = TestGame.Boot(device);
        host.Do("call Shop.openShezhi 0");
        Assert.True(Shop.Instance.yinyueOnOff[0].activeSelf && Shop.Instance.zhendongOnOff[0].activeSelf && Shop.Instance.yinxiaoOnOff[1].activeSelf);
        Assert.Equal(0, GameData.yinyue);
    }

    [Fact]
    public void TwoIdleMinutesInTheLobbyShowTheDisconnectDialog()
    {
        var host = InLobby();
        SocketManage.onlineClient.heartTime = 118;    // two minutes without a touch or a message sent, less two seconds
        Assert.True(host.Until(() => Shop.Instance.duanxianPlane.activeSelf));
        Assert.Equal("长时间无操作，已从服务器断开。", Shop.Instance.duanxianText.text);
    }
}
