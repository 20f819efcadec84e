// The social jobs (mail, rankings, friends, personal space) through the Player's host, two accounts on one server.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using Player;
using Xunit;

public class SocialJobsTests
{
    // Boots a device (its own guest account) and enters the lobby as a guest's login does.
    static Host Lobby(string device = null)
    {
        device ??= Guid.NewGuid().ToString("N");
        var h = TestGame.Boot(device);
        h.Until(() => LoginManage.Instant.isLogin && LoginManage.Instant.loginData.uid == device, 10);
        h.Do("call StartHUDControl.enter");
        // the lobby loads the lists it shows (LobbyHUDControl.httpSend) over its first 2.5 s
        h.Until(() => LoadLevel.sceneName == "LobbyHUD", 10);
        h.RunFor(3);
        h.Until(() => !Waiting(), 11);
        return h;
    }

    // the server first: the game's addresses are read from its setting
    static SocialJobsTests() => _ = TestGame.Server;

    static string Me => LoginManage.Instant.loginData.suid;

    // A request to the server as another device would send it (setting up the other account's side).
    static string Ask(string url, string json) => new HttpClient().GetStringAsync(url + json).Result;

    static string NewPlayer(string device) => LitJson.JsonMapper.ToObject(Ask(HttpDelegate.MySrvicesUrl.mLoginUrl,
        "{\"uid\":\"" + device + "\",\"appName\":\"18\",\"channeled\":\"1\",\"version\":\"1.0\"}"))["rest"]["suid"].ToString();

    static void Befriend(string a, string b)
    {
        Ask(HttpDelegate.MySrvicesUrl.mAddFriendUrl, "{\"suid\":\"" + a + "\",\"fsuid\":\"" + b + "\",\"text\":\"hi\"}");
        Ask(HttpDelegate.MySrvicesUrl.mGetFriendRequestReplyUrl, "{\"suid\":\"" + b + "\",\"fsuid\":\"" + a + "\"}");
    }

    // A player online from another device: a plain client of the online server ("type~info\r\n" in, JSON out).
    static System.Net.Sockets.TcpClient Online(string suid)
    {
        var c = new System.Net.Sockets.TcpClient("127.0.0.1", TestGame.Server.OnlinePort) { ReceiveTimeout = 3000 };
        c.GetStream().Write(System.Text.Encoding.UTF8.GetBytes("50000~" + suid + ",127.0.0.1,0,x,0,0\r\n"));
        return c;
    }

    static string Received(System.Net.Sockets.TcpClient c, string what)
    {
        var got = "";
        var buf = new byte[4096];
        try { while (!got.Contains(what)) got += System.Text.Encoding.UTF8.GetString(buf, 0, c.GetStream().Read(buf)); } catch (IOException) { }
        return System.Text.RegularExpressions.Regex.Unescape(got);
    }

    // The Player's set command for a text the game reads (the path of its object in the scene).
    static string Set(UnityEngine.Component c, string text)
    {
        var path = c.name;
        for (var t = c.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return "set " + path + " " + text;
    }

    static string Search(string name) => Set(haoyouScript.Instance.chazhaoText, name);

    // The game's requests still under way (HttpUtility.OnGetData coroutines in the engine's list).
    static readonly System.Reflection.FieldInfo Routines = typeof(UnityEngine.EngineHost).GetField("routines", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
    static bool Waiting() => ((System.Collections.IEnumerable)Routines.GetValue(null)).Cast<object>().Any(c =>
        !(bool)c.GetType().GetField("done", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(c)
        && c.GetType().GetField("routine", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(c).GetType().Name.Contains("OnGetData"));

    // Runs the commands, each followed by the requests it made and those their answers make.
    static void Do(Host h, params string[] lines)
    {
        foreach (var l in lines)
        {
            h.Do(l);
            for (int i = 0; i < 2; i++) { h.RunFor(0.5f); h.Until(() => !Waiting(), 11); }
        }
    }

    static bool Shows(Host h, string text) => h.Do("show").Contains(text);

    [Fact]
    public void MailIsOpenedClaimedDeletedAndAGiftMailReachesTheFriend()
    {
        string friend = Guid.NewGuid().ToString("N"), fsuid = NewPlayer(friend);
        var h = Lobby();
        Befriend(Me, fsuid);
        int gold = GameData.gold, diamond = GameData.diamond, card = BagManage.Instant.toupieBag.tl_expCard[0].num;
        Do(h, "call LobbyHUDControl.openShop 6");
        Assert.True(Shows(h, "text=\"今天\""));
        Do(h, "call mailObjScript.open");
        Assert.True(EmailManage.Instant.emailList[0].isOpenMail());
        Assert.Contains("text=\"欢迎\"", h.Do("show"));
        var info = ContentCtr.Instance.mailInfoObj.GetComponent<mailInfoScript>();
        Assert.Equal((true, false), (info.lingquButton.gameObject.activeSelf, info.shanchuButton.gameObject.activeSelf));
        Do(h, "call mailInfoScript.lingqu");
        // gold, diamonds and an exp card, each applied, and the reward window
        Assert.Equal((gold + 100, diamond + 10, card + 1), (GameData.gold, GameData.diamond, BagManage.Instant.toupieBag.tl_expCard[0].num));
        Assert.True(Shows(h, "经验卷小x1"));
        Do(h, "call mailObjScript.open", "call mailInfoScript.shanchu");
        Assert.Empty(EmailManage.Instant.emailList);

        // a mail with 100 gold and 10 diamonds to a friend, from the friend list
        Do(h, "call LobbyHUDControl.openShop 2", "call suijihaoyouObjScript.fasongyoujian", "call sendMailScript.setJinbi 1", "call sendMailScript.setZuanshi 0");
        Do(h, Set(sendMailScript.Instance.mailInfo, "你好"), "call sendMailScript.fasong");
        Assert.Equal((gold, diamond), (GameData.gold, GameData.diamond));
        Assert.True(Shows(h, "邮件发送成功"));

        h = Lobby(friend);
        Do(h, "call LobbyHUDControl.openShop 6");
        var mail = EmailManage.Instant.emailList.Single(m => m.sendersuid != "0");
        Assert.Equal(("好友赠送", "10:0:100,11:0:10"), (mail.account, mail.adjunct));
        // the friend replies (the newest mail is the list's first row)
        Do(h, "call mailObjScript.open", "call mailInfoScript.huifu");
        Do(h, Set(sendMailScript.Instance.mailInfo, "谢谢"), "call sendMailScript.fasong");
        Assert.Contains("好友邮件", System.Text.RegularExpressions.Regex.Unescape(Ask(HttpDelegate.MySrvicesUrl.mGetEmailListUrl, "{\"suid\":\"" + mail.sendersuid + "\"}")));
    }

    [Fact]
    public void AGiftMailTheServerFindsUnpaidIsRefused()
    {
        string fsuid = NewPlayer(Guid.NewGuid().ToString("N"));
        var h = Lobby();
        // the account spent its diamonds elsewhere: the server holds fewer than this device shows
        Ask(HttpDelegate.MySrvicesUrl.mBuyOnexpend, "{\"suid\":\"" + Me + "\",\"type\":4,\"id\":0,\"num\":1,\"expendType\":1,\"expendNumber\":100}");
        Befriend(Me, fsuid);
        Do(h, "call LobbyHUDControl.openShop 2", "call suijihaoyouObjScript.fasongyoujian", "call sendMailScript.setZuanshi 1");
        Do(h, Set(sendMailScript.Instance.mailInfo, "你好"), "call sendMailScript.fasong");
        Assert.True(Shows(h, "资源不足,发送失败"));
        Assert.Equal(100, GameData.diamond);
    }

    [Fact]
    public void RankingsShowTheWorldAndFriendsWithTheOwnRowAndARankedPlayersCard()
    {
        string dev = Guid.NewGuid().ToString("N"), fsuid = NewPlayer(Guid.NewGuid().ToString("N"));
        Befriend(NewPlayer(dev), fsuid);
        var h = Lobby(dev);
        Do(h, "call LobbyHUDControl.openAllPaihang 0");
        var lobby = LobbyHUDControl.Instance;
        Assert.True(lobby.allPaihangPanel.activeSelf);
        Assert.Equal(GameData.rankWorld_All.Count, lobby.allPaihangPrefabsParent.childCount);
        // the own rank: the row's place in the list, or past its end when the list is full
        int at = GameData.rankWorld_All.FindIndex(r => r.suid == Me), shown = int.Parse(lobby.allPaihangMyRank.text);
        Assert.Equal(LoginManage.Instant.loginData.name, lobby.allPaihangMyName.text);
        Assert.True(at >= 0 ? shown == at + 1 : shown > GameData.rankWorld_All.Count);
        // the friend tab: the player and the friend
        Do(h, "call LobbyHUDControl.setAllPaihangType 1");
        Assert.Equal(new[] { Me, fsuid }.OrderBy(x => x), GameData.rankFriend_All.Select(r => r.suid).OrderBy(x => x));
        Assert.Equal(2, lobby.allPaihangPrefabsParent.childCount);
        Do(h, "call paihangInfo1.open");
        Assert.Equal(GameData.rankFriend_All[0].name, lobby.paihangInfoPanel.GetComponent<HeroScript>().nameText.text);
    }

    [Fact]
    public void AFriendIsFoundRequestedAcceptedWithTheSenderToldAndDeleted()
    {
        string aDev = Guid.NewGuid().ToString("N"), bDev = Guid.NewGuid().ToString("N"), a = NewPlayer(aDev), b = NewPlayer(bDev);
        var h = Lobby(aDev);
        Do(h, "call LobbyHUDControl.openShop 2", "call haoyouScript.setType 1");
        Assert.NotEmpty(FriendManager.Instant.getFriendFindList());
        Do(h, Search("玩家" + b), "call haoyouScript.chazhao");
        Assert.Equal(b, FriendManager.Instant.getFriendFindList().Single().suid);
        Do(h, "call suijihaoyouObjScript.tianjiahaoyou", "call tianjiahaoyouScript.queding");
        Assert.True(Shows(h, "信息发送成功"));

        // the sender stays online on another device while the other player accepts
        using var online = Online(a);
        h = Lobby(bDev);
        Do(h, "call LobbyHUDControl.openShop 2", "call haoyouScript.setType 2", "call suijihaoyouObjScript.tongyi");
        Assert.Equal(a, FriendManager.Instant.getFriendList().Single().suid);
        Assert.Empty(FriendManager.Instant.getFriendProposerList());
        Assert.Contains("\"type\":60003,\"info\":\"玩家" + b, Received(online, "60003"));
        Assert.Contains(b, Ask(HttpDelegate.MySrvicesUrl.mGetFriendListUrl, "{\"suid\":\"" + a + "\"}"));

        Do(h, "call haoyouScript.setType 0", "call suijihaoyouObjScript.shanchuhaoyou", "call shanchuhaoyouScript.queding");
        Assert.Empty(FriendManager.Instant.getFriendList());
        Assert.True(Shows(h, "删除成功"));
    }

    [Fact]
    public void ARequestIsRejectedASearchMissesAndAFriendIsNotAskedAgain()
    {
        string dev = Guid.NewGuid().ToString("N"), me = NewPlayer(dev), x = NewPlayer(Guid.NewGuid().ToString("N")), y = NewPlayer(Guid.NewGuid().ToString("N"));
        Ask(HttpDelegate.MySrvicesUrl.mAddFriendUrl, "{\"suid\":\"" + x + "\",\"fsuid\":\"" + me + "\",\"text\":\"hi\"}");
        Befriend(y, me);
        var h = Lobby(dev);
        Do(h, "call LobbyHUDControl.openShop 2", "call haoyouScript.setType 2", "call suijihaoyouObjScript.jujue");
        Assert.Empty(FriendManager.Instant.getFriendProposerList());
        Assert.Contains("\"code\":1", Ask(HttpDelegate.MySrvicesUrl.mGetFriendRequestListUrl, "{\"suid\":\"" + me + "\"}"));

        Do(h, "call haoyouScript.setType 1", Search("nobody"), "call haoyouScript.chazhao");
        Assert.True(Shows(h, "没有找到对应玩家"));
        Do(h, Search("玩家" + y), "call haoyouScript.chazhao", "call suijihaoyouObjScript.tianjiahaoyou", "call tianjiahaoyouScript.queding");
        Assert.True(Shows(h, "该玩家已在你的好友列表"));
    }

    [Fact]
    public void OwnSpacePutsATopAndAnHonourOnTheWallsAndUnlocksSlotsForDiamonds()
    {
        string dev = Guid.NewGuid().ToString("N"), me = NewPlayer(dev);
        // an honour: the achievement "设置头像" claimed
        Ask(HttpDelegate.MySrvicesUrl.mDrawAwardUrl, "{\"suid\":\"" + me + "\",\"typeid\":2,\"tyoeprogress\":1,\"receive\":2}");
        var h = Lobby(dev);
        var zone = ZoneManager.Instant;
        Do(h, "call LobbyHUDControl.openYuanzheng");
        Assert.Equal((0, 3, 3), (zone.isMyZone, zone.zoneGyroWall.getHasGyro().Length, zone.zonehonorWall.wallMax));
        Do(h, "call TuoLuoLieBiao_OBJ_Script.zhanshi", "call zhanshituoluoObjScript.xuanzhong");
        Assert.Equal(BagManage.Instant.toupieList[0].iuid, zone.zoneGyroWall.getHasGyro()[0]);
        Do(h, "call TuoLuoLieBiao_OBJ_Script.xiajia");
        Assert.Equal(-1, zone.zoneGyroWall.getHasGyro()[0]);
        Do(h, "call YouXiRongYu_OBJ_Script.zhanshi", "call zhanshirongyuObjScript.xuanzhong");
        Assert.Equal(2, zone.zonehonorWall.honorWall[0].type);
        Do(h, "call YouXiRongYu_OBJ_Script.delete");
        Assert.Null(zone.zonehonorWall.honorWall[0]);

        // a slot costs 10 diamonds a slot held: 30, then 40; 100 diamonds don't reach the third (50), which opens the shop
        Do(h, "call TuoLuoLieBiao_OBJ_Script.jiesuozhanwei", "call TuoLuoLieBiao_OBJ_Script.jiesuozhanwei");
        Assert.Equal((5, 30), (zone.zoneGyroWall.getHasGyro().Length, GameData.diamond));
        Do(h, "call TuoLuoLieBiao_OBJ_Script.jiesuozhanwei");
        Assert.Equal((5, 30), (zone.zoneGyroWall.getHasGyro().Length, GameData.diamond));
        Assert.True(Shop.Instance.shopPlane.activeSelf && Shop.Instance.diamondPlane.activeSelf);
    }

    [Fact]
    public void AFriendsSpaceGivesAVisitGiftOnceAndAGiftMessageTheOwnerClaims()
    {
        string aDev = Guid.NewGuid().ToString("N"), bDev = Guid.NewGuid().ToString("N"), a = NewPlayer(aDev), b = NewPlayer(bDev);
        Befriend(a, b);
        var h = Lobby(aDev);
        int gold = GameData.gold;
        Do(h, "call LobbyHUDControl.openShop 2", "call suijihaoyouObjScript.baifangkongjian");
        Assert.Equal((1, b), (ZoneManager.Instant.isMyZone, ZoneManager.Instant.getZoneSuid()));
        Assert.True(Shows(h, "玩家" + b + "的空间"));
        Do(h, "call KongJianPannelInit.haoyoulingqu", "call KongJianPannelInit.haoyoulingqu");
        Assert.Equal(gold + 50, GameData.gold);
        // a message with 100 gold (the first gift the window offers)
        Do(h, "call JiangLiXiaoXiKuangScript.queding");
        Assert.Equal(gold - 50, GameData.gold);
        // and one with 50 diamonds, left from the sender's other device
        Ask(HttpDelegate.MySrvicesUrl.mGetZoneAddMsgUrl, "{\"suid\":\"" + b + "\",\"lsuid\":\"" + a + "\",\"text\":\"hi\",\"awardtype\":11,\"awardid\":0,\"awardnum\":50}");

        h = Lobby(bDev);
        gold = GameData.gold;
        int diamond = GameData.diamond;
        Do(h, "call LobbyHUDControl.openYuanzheng");
        var board = ZoneManager.Instant.zoneMessageBoard.list_ZoneMessage;
        Assert.Equal(new[] { (a, 11, 50, 0), (a, 10, 100, 0) }, board.Select(m => (m.suid, m.awardType, m.awardNum, m.isReceive)));
        // one (the newest, first row), then all (the other), then all with nothing left
        Do(h, "call HaoYouLiuYan_Obj_Script.lingqu");
        Assert.Equal((gold, diamond + 50), (GameData.gold, GameData.diamond));
        Do(h, "call KongJianPannelInit.myYijianlingqu", "call KongJianPannelInit.myYijianlingqu");
        Assert.Equal((gold + 100, diamond + 50), (GameData.gold, GameData.diamond));
        Assert.All(board, m => Assert.Equal(1, m.isReceive));
    }
}
