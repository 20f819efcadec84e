// The social jobs (J6 mail, J7 rankings, J8 friends, J9 personal space) through the Player's host, two accounts on one server.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Sockets;
using Player;
using Xunit;

public class SocialJobsTests
{
    // Boots a device (its own guest account) and enters the lobby as J2/J3 do.
    static Host Lobby(string device = null)
    {
        device ??= Guid.NewGuid().ToString("N");
        var h = TestGame.Boot(device);
        h.Until(() => LoginManage.Instant.isLogin && LoginManage.Instant.loginData.uid == device, 10);
        h.Do("call StartHUDControl.enter");
        h.Until(() => LoadLevel.sceneName == "LobbyHUD" && BagManage.Instant.toupieBag != null, 10);
        h.RunFor(1);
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

    static string Do(Host h, params string[] lines)
    {
        var o = "";
        foreach (var l in lines) { o = h.Do(l); h.RunFor(2); }
        return o;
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
        Do(h, "call mailObjScript.open");
        Assert.True(EmailManage.Instant.emailList[0].isOpenMail());
        Assert.Contains("text=\"欢迎\"", h.Do("show"));
        Do(h, "call mailInfoScript.lingqu");
        // gold, diamonds and an exp card, each applied, and the reward window
        Assert.Equal((gold + 100, diamond + 10, card + 1), (GameData.gold, GameData.diamond, BagManage.Instant.toupieBag.tl_expCard[0].num));
        Assert.True(Shows(h, "经验卷小x1"));
        Do(h, "call mailObjScript.open", "call mailInfoScript.shanchu");
        Assert.Empty(EmailManage.Instant.emailList);

        // a mail with 100 gold and 10 diamonds to a friend, from the friend list
        Do(h, "call LobbyHUDControl.openShop 2", "call suijihaoyouObjScript.fasongyoujian", "call sendMailScript.setJinbi 1", "call sendMailScript.setZuanshi 0",
            "set LobbyHUD/parent/SendMail(Clone)/mailInfo 你好", "call sendMailScript.fasong");
        Assert.Equal((gold, diamond), (GameData.gold, GameData.diamond));
        Assert.True(Shows(h, "邮件发送成功"));

        h = Lobby(friend);
        Do(h, "call LobbyHUDControl.openShop 6");
        var mail = EmailManage.Instant.emailList.Single(m => m.sendersuid != "0");
        Assert.Equal(("好友赠送", "10:0:100,11:0:10"), (mail.account, mail.adjunct));
    }

    [Fact]
    public void AGiftMailTheServerFindsUnpaidIsRefused()
    {
        string fsuid = NewPlayer(Guid.NewGuid().ToString("N"));
        var h = Lobby();
        // the account spent its diamonds elsewhere: the server holds fewer than this device shows
        Ask(HttpDelegate.MySrvicesUrl.mBuyOnexpend, "{\"suid\":\"" + Me + "\",\"type\":4,\"id\":0,\"num\":1,\"expendType\":1,\"expendNumber\":100}");
        Befriend(Me, fsuid);
        Do(h, "call LobbyHUDControl.openShop 2", "call suijihaoyouObjScript.fasongyoujian", "call sendMailScript.setZuanshi 1",
            "set LobbyHUD/parent/SendMail(Clone)/mailInfo 你好", "call sendMailScript.fasong");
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
        Assert.Equal((LoginManage.Instant.loginData.name, GameData.rankWorld_All.FindIndex(r => r.suid == Me) + 1 + ""), (lobby.allPaihangMyName.text, lobby.allPaihangMyRank.text));
        // the friend tab: the player and the friend
        Do(h, "call LobbyHUDControl.setAllPaihangType 1");
        Assert.Equal(new[] { Me, fsuid }.OrderBy(x => x), GameData.rankFriend_All.Select(r => r.suid).OrderBy(x => x));
        Assert.Equal(2, lobby.allPaihangPrefabsParent.childCount);
        Do(h, "call paihangInfo1.open");
        Assert.Equal(GameData.rankFriend_All[0].name, lobby.paihangInfoPanel.GetComponent<HeroScript>().nameText.text);
    }
}
