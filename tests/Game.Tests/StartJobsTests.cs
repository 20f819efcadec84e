// The start jobs: launch, log in, enter the lobby, profile, settings; through the Player's host against the server stand-in.
using System;
using Player;
using UnityEngine;
using Xunit;

/// <summary>
/// xunit builds a new instance for each test, so the constructor's Dispose resets the shared
/// statics before every test and xunit's call resets them after it. TestGame.Boot and two tests
/// also call Dispose to stand for a fresh process.
/// </summary>
public class StartJobsTests : IDisposable
{
    // What a new process starts with: not logged in, no saved account, no payment or buy queued, first start, default settings.
    public StartJobsTests() => Dispose();
    public void Dispose()
    {
        // Clears each manager's private static instance field through reflection. The field must
        // exist under exactly this name, or GetField returns null and SetValue throws.
        foreach (var t in new[] { typeof(LoginManage), typeof(SdkManager), typeof(BagManage) })
            t.GetField("instant", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        // A static property, so the target passed is null; a null scene name keeps later waits on
        // sceneName from matching a value left by an earlier boot.
        typeof(LoadLevel).GetProperty("sceneName").SetValue(null, null);
        // LaunchReachesTheTitleScreenWithTheServersSwitches asserts this turns true during boot,
        // which only proves something while it starts false.
        SdkControl.isUidGet = false;
        // With no saved suid, account or password, a boot logs in as a guest unless the device's
        // saved data brings an account back, as the binding test shows.
        GameData.save_Suid = GameData.save_Account = GameData.save_Passwold = null;
        SaveData.gameNum = 0;
        GameData.xiugainicheng = GameData.shangchuantouxiang = 0;
        // Each of the three is set to 1, the state the settings test first sees as the [1] object
        // active.
        GameData.yinyue = GameData.yinxiao = GameData.zhendong = 1;
    }

    /// <summary>
    /// A substring match on the whole dump, so a check can name an object and its text together, as
    /// in nichengText text="...". It uses Execute rather than Do, so an error reply only makes the
    /// check false.
    /// </summary>
    static bool Shows(Host host, string text) => host.Execute("show").Contains(text);
    // Types into the field the script shows (the Player's set command, at that object's path).
    static void Type(Host host, Component field, string text)
    {
        // Builds the path from the root down: a field "b" under "a" under "Canvas" gives
        // "Canvas/a/b". Do throws if the host reports the path as unknown.
        string path = field.name;
        for (var t = field.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        host.Do("set " + path + " " + text);
    }
    // The server's online connections by suid (a 50000 puts the sender there).
    static System.Collections.IDictionary Online => (System.Collections.IDictionary)typeof(GameServer.Server).GetField("online", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(TestGame.Server);

    static Host LoggedIn(string device = null)
    {
        // A null device makes Boot pick a new GUID, so each call is a fresh guest.
        var host = TestGame.Boot(device);
        // Until counts game time in 0.1-second steps, so 60 allows up to 600 steps. It waits for
        // both the client's login flag and the server's online entry for that suid.
        Assert.True(host.Until(() => LoginManage.Instant.isLogin && Online.Contains(LoginManage.Instant.suid), 60));
        return host;
    }

    [Fact]
    public void LaunchReachesTheTitleScreenWithTheServersSwitches()
    {
        // Set to 0 before booting, because Dispose leaves it alone. Only then does the wait for 1
        // show that the server's answer set it.
        GameData.kaiguan_Debug = 0;
        var host = TestGame.Boot();
        Assert.True(SdkControl.isUidGet);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, MyData.myUid);
        Assert.True(host.Until(() => GameData.kaiguan_Debug == 1, 60));   // getCs answered "0,0,0,1,0,0"
        Assert.Equal((0, 0), (GameData.kaiguan_shangye, GameData.kaiguan_ziyuan));
        host.Do("call StartHUDControl.tiaoguo");
        Assert.True(fengmianScript.Instance.cg2.activeSelf && !fengmianScript.Instance.cg1[1].activeSelf);
        host.Do("call StartHUDControl.setTongyi");
        host.Do("call StartHUDControl.enter");
        // No Until here, so the tip must appear within 0.2 s of game time to be seen by the show
        // dump.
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
        // Each call overwrites both fields before pressing login, so the three attempts below
        // don't carry text over.
        void Login(string a, string p)
        {
            Type(host, qiehuanzhenghaoScript.Instance.zhanghaoText, a);
            Type(host, qiehuanzhenghaoScript.Instance.mimaText, p);
            host.Do("call qiehuanzhenghaoScript.denglu");
        }
        // Checked in order: an unknown account, then the right account with a wrong password, then
        // the right pair.
        Login("nobody", "pw1");
        Assert.True(host.Until(() => Shows(host, "账号不存在")));
        Login(account, "wrong");
        Assert.True(host.Until(() => Shows(host, "密码错误")));
        Login(account, "pw1");
        Assert.True(host.Until(() => Shows(host, "nichengText text=\"" + account + "\"")));
        Assert.True(host.Until(() => Online.Contains(LoginManage.Instant.suid)));
        host.Do("call StartHUDControl.enter");
        Assert.True(host.Until(() => LoadLevel.sceneName == "LobbyHUD"));
        host.RunFor(1);                                     // a reconnect flagged before settles (one online client a process)
        // Taken after the settling second, so a reconnect that was already flagged can't be
        // mistaken for a new one. Assert.Same then fails if a different connection object has
        // replaced it.
        var conn = Online[LoginManage.Instant.suid];
        host.RunFor(3);
        Assert.Same(conn, Online[LoginManage.Instant.suid]);                   // the guest's closed socket asks for no reconnect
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
        // Login can't finish with this URL, so enter is pressed while still logged out.
        HttpDelegate.MySrvicesUrl.mLoginUrl = "http://127.0.0.1:9/JalleNix-Gyro/Login.do?config=";
        host.Do("call StartHUDControl.enter");
        host.RunFor(0.2f);
        // Restored before the asserts so the URL is back even when one of them fails.
        HttpDelegate.MySrvicesUrl.mLoginUrl = url;
        Assert.True(Shows(host, "请先登录"));
        Assert.Equal("StartHUD", LoadLevel.sceneName);
    }

    static Host InLobby(string device = null)
    {
        var host = LoggedIn(device);
        host.Do("call StartHUDControl.enter");
        // Marker [4] is the welcome-mail dot, so the wait ends only once the lobby exists and has
        // loaded the mail.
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
        // Waited for because the currency labels fill in after the server answers, not on the same
        // frame as the name.
        Assert.True(host.Until(() => Gold.Instance.text.text == "1000" && Diamond.Instance.text.text == "100"));
        Assert.Equal("战斗力：1300", lobby.myPower.text);
        Assert.True(host.Until(() => Shows(host, "bg/1 text=\"我的陀螺\"")));   // the tops loaded on entering
        Assert.True(host.Until(() => lobby.hongdian[1].activeSelf));                   // sign-in open today; [4] the welcome mail
    }

    [Fact]
    public void SettingsAreSavedAndReadBackOnTheNextStart()
    {
        // A fresh device gets its own persistent-data path in Boot, so the settings saved here are
        // read back by the second boot of the same device and by no other test.
        string device = Guid.NewGuid().ToString("N");
        var host = InLobby(device);
        var shop = Shop.Instance;
        host.Do("call LobbyHUDControl.openHelp 0");
        Assert.True(shop.yinyueOnOff[1].activeSelf && shop.zhendongOnOff[1].activeSelf);
        host.Do("call Shop.setYinyue");
        host.Do("call Shop.setZhendong");
        // Toggling swaps which child of each pair is active: [1] for on at the start, [0] after
        // the toggle.
        Assert.True(shop.yinyueOnOff[0].activeSelf && shop.zhendongOnOff[0].activeSelf);
        // Dispose puts GameData.yinyue back to 1, so reading 0 after the reboot can only come from
        // the device's saved data.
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
        // The default 10 s of Until covers the two seconds left on the heartbeat.
        Assert.True(host.Until(() => Shop.Instance.duanxianPlane.activeSelf));
        Assert.Equal("长时间无操作，已从服务器断开。", Shop.Instance.duanxianText.text);
    }

    [Fact]
    public void ProfileShowsTheRecordThenRenamesFreeChoosesAHeadAndRedeemsACode()
    {
        var host = InLobby();
        var me = gerenxinxiScript.Instance;
        host.Do("call gerenxinxiScript.openGerenxinxi");
        Assert.True(host.Until(() => me.gerenxinxiPanel.activeSelf && me.nameText.text == LoginManage.Instant.loginData.name));
        host.Do("call gerenxinxiScript.openXiugaiziliao");
        Assert.Equal("免费", me.xiugaiPrice.text);
        // TickCount modulo 10000 has at most four digits, or five characters with a minus sign
        // once the tick count has wrapped negative, so the name stays within the six-character
        // limit tested below.
        string name = "新" + Environment.TickCount % 10000;
        Type(host, me.nicheng, name);
        host.Do("call gerenxinxiScript.setXingbie 1");
        host.Do("call gerenxinxiScript.xiugaiziliao");
        Assert.True(host.Until(() => LobbyHUDControl.Instance.myName.text == name));
        Assert.Equal(1, LoginManage.Instant.loginData.sex);
        host.RunFor(1);
        // Still the 100 diamonds seen on entering, so the rename cost nothing.
        Assert.Equal(100, GameData.diamond);                                   // the first rename is free
        host.Do("call gerenxinxiScript.openGenghuantouxiang");
        host.Do("call xiugaitouxiangScript.setHead 3");
        host.Do("call xiugaitouxiangScript.xiugai");
        Assert.True(host.Until(() => LoginManage.Instant.loginData.portrait == "3"));
        TestGame.Server.AddCode("C" + name, "10:0:300");
        host.Do("call gerenxinxiScript.openDuihuanma");
        Type(host, me.cdkText, "C" + name);
        host.Do("call gerenxinxiScript.cdkDuihuan");
        // Gold goes from the 1000 shown on entering to 1300 after redeeming the code.
        Assert.True(host.Until(() => GameData.gold == 1300));
        // cdkText still holds the same code, so this repeats the redeemed one.
        host.Do("call gerenxinxiScript.cdkDuihuan");                           // a used code
        Assert.True(host.Until(() => Shows(host, "兑换码已被使用")));
        Type(host, me.cdkText, "WRONG" + name);
        host.Do("call gerenxinxiScript.cdkDuihuan");
        Assert.True(host.Until(() => Shows(host, "兑换码有误")));
    }

    [Fact]
    public void RenameRefusalsAndItsPriceAfterTheFreeOne()
    {
        string n = (Environment.TickCount % 1000).ToString();
        TestGame.Server.AddAccount("t" + Environment.TickCount, "pw", "已占用" + n);
        var host = InLobby();
        var me = gerenxinxiScript.Instance;
        host.Do("call gerenxinxiScript.openGerenxinxi");
        Assert.True(host.Until(() => me.nameText.text == LoginManage.Instant.loginData.name));
        void Rename(string name, string tip)
        {
            host.Do("call gerenxinxiScript.openXiugaiziliao");
            Type(host, me.nicheng, name);
            host.Do("call gerenxinxiScript.xiugaiziliao");
            // Passing a null tip skips the wait, for cases that show no tip to check.
            if (tip != null) Assert.True(host.Until(() => Shows(host, tip)), tip);
        }
        string old = LoginManage.Instant.loginData.name;
        // An empty name shows no tip, so it is only covered by the unchanged-name check after the
        // refusals.
        Rename("", null);
        Rename(old, "昵称相同，无法修改");
        Rename("一二三四五六七", "最多输入6个字");
        Rename("大笨蛋", "存在敏感字，无法使用");
        Rename("已占用" + n, "玩家昵称已存在");
        Assert.Equal(old, LoginManage.Instant.loginData.name);
        Rename("甲" + n, "修改成功");                                          // free
        Rename("乙" + n, "修改成功");                                          // 100 diamonds
        // 100 diamonds before the paid rename, 0 after it.
        Assert.True(host.Until(() => GameData.diamond == 0));
        string paid = LoginManage.Instant.loginData.name;
        Rename("丙", null);                                                     // too few diamonds: to the shop
        // Two seconds for any late answer, then the name must still be the paid one.
        host.RunFor(2);
        Assert.Equal(paid, LoginManage.Instant.loginData.name);
    }

    [Fact]
    public void BindingChecksTheFieldsRefusesATakenAccountThenTheNextStartLogsInWithIt()
    {
        // The first eight characters of the device GUID make both names unique to this run.
        string device = Guid.NewGuid().ToString("N"), account = "b" + device.Substring(0, 8), taken = "t" + device.Substring(0, 8);
        TestGame.Server.AddAccount(taken, "secret1");
        var host = InLobby(device);
        var me = gerenxinxiScript.Instance;
        host.Do("call gerenxinxiScript.openBangdingzhanghao");
        void Bind(string a, string p1, string p2, string tip)
        {
            Type(host, me.zhanghaobangdingText, a);
            Type(host, me.mimabangdingText1, p1);
            Type(host, me.mimabangdingText2, p2);
            host.Do("call gerenxinxiScript.bangdingzhanghao");
            Assert.True(host.Until(() => Shows(host, tip)), tip);
        }
        Bind(account, "", "", "请正确输入账号密码");
        Bind(account, "12345", "12345", "账号密码不能小于6个字符");
        Bind(account, "123456", "654321", "两次密码不相同");
        Bind("GM" + account, "123456", "123456", "账号存在敏感字，无法使用");
        Bind(taken, "123456", "123456", "账号已存在");
        Bind(account, "123456", "123456", "账号绑定成功");
        // Once binding succeeds, the bind button is hidden.
        Assert.False(me.bangdingzhanghaoButton.activeSelf);
        // Kept before the restart to prove the saved account logs into the same player.
        string suid = LoginManage.Instant.suid;
        Dispose();                                  // a new process: the account the device saved logs in
        host = TestGame.Boot(device);
        // Dispose cleared save_Account, so this value was read from the device's saved data during
        // boot.
        Assert.Equal(account, GameData.save_Account);
        host.Do("call StartHUDControl.tiaoguo");
        Assert.True(host.Until(() => LoginManage.Instant.isLogin, 30));
        Assert.Equal(suid, LoginManage.Instant.suid);
        Assert.True(host.Until(() => Shows(host, "text=\"" + account + "\"")));
    }

    [Fact]
    public void AnUploadedPictureBecomesTheHeadAndIsDeletedOnceNotInUse()
    {
        var host = InLobby();
        // Captured once; the later counts are read on this same list object.
        var heads = LoginManage.Instant.headImageStateList;
        host.Do("call gerenxinxiScript.openGenghuantouxiang");
        host.Do("call xiugaitouxiangScript.xiangcexuanqu");                    // the desktop picture: read, shown, uploaded
        Assert.True(host.Until(() => xiugaitouxiangScript.Instance.zixuanHead.sprite is Sprite p && p.texture != null));
        Assert.True(host.Until(() => LoadAndroidImage.list_head.Count == 0));  // kept as <iuid>.png once the server took it
        host.Do("call gerenxinxiScript.openGenghuantouxiang");
        Assert.True(host.Until(() => heads.Count == 1));
        string iuid = heads[0].iuid;
        // The download folder holds the picture under the iuid the server assigned, with a .png
        // suffix.
        Assert.True(System.IO.File.Exists(FrameworkInit.downPath + iuid + ".png"));
        host.Do("call xiugaitouxiangScript.xiangcexuanqu");
        host.Do("call xiugaitouxiangScript.xiugai");
        Assert.True(host.Until(() => LoginManage.Instant.loginData.portrait == iuid));
        host.Do("call xiugaitouxiangScript.removeHead");
        // The head in use can't be removed, so the tip shows and the list keeps its entry.
        Assert.True(host.Until(() => Shows(host, "该头像正在使用，请更换后再删除")));
        host.Do("call xiugaitouxiangScript.setHead 1");
        host.Do("call xiugaitouxiangScript.xiugai");
        Assert.True(host.Until(() => LoginManage.Instant.loginData.portrait == "1"));
        host.Do("call xiugaitouxiangScript.removeHead");
        // Once another head is chosen and saved, removal empties the list.
        Assert.True(host.Until(() => heads.Count == 0));
    }
}
