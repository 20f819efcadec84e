// The online jobs (matches, the friend room) through the Player's host; the other player is a plain
// client of the online and battle servers, speaking their lines as the game does.
using System;
using System.Collections;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Player;
using Xunit;
using Tcp = System.Net.Sockets.TcpClient;

public class OnlineJobsTests
{
    static OnlineJobsTests() => _ = TestGame.Server;

    static Host Lobby()
    {
        var device = Guid.NewGuid().ToString("N");
        var h = TestGame.Boot(device);
        h.Until(() => LoginManage.Instant.isLogin && LoginManage.Instant.loginData.uid == device, 10);
        GameData.Instance.ui_jindu = 200;
        h.Do("call StartHUDControl.enter");
        h.Until(() => LoadLevel.sceneName == "LobbyHUD", 10);
        h.RunFor(3);
        return h;
    }

    static string Me => LoginManage.Instant.loginData.suid;
    static bool Shows(Host h, string text) => h.Execute("show").Contains(text);
    static object Field(string name, string suid) => ((IDictionary)typeof(GameServer.Server).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(TestGame.Server))[suid];
    static GameServer.Acc Account(string suid) => (GameServer.Acc)Field("accounts", suid);
    static int State(string suid) => (int)Field("states", suid);

    // The other player: an account of its own, on the online server (and later the battle server).
    class Other
    {
        public readonly string suid = LitJson.JsonMapper.ToObject(new HttpClient().GetStringAsync(HttpDelegate.MySrvicesUrl.mLoginUrl +
            "{\"uid\":\"" + Guid.NewGuid().ToString("N") + "\",\"appName\":\"18\",\"channeled\":\"1\",\"version\":\"1.0\"}").Result)["rest"]["suid"].ToString();
        public Tcp online, battle;
        string got = "";

        public Other(string friend = null)
        {
            if (friend != null) foreach (var (url, a, b) in new[] { (HttpDelegate.MySrvicesUrl.mAddFriendUrl, suid, friend), (HttpDelegate.MySrvicesUrl.mGetFriendRequestReplyUrl, friend, suid) })
                new HttpClient().GetStringAsync(url + "{\"suid\":\"" + a + "\",\"fsuid\":\"" + b + "\",\"text\":\"hi\"}").Wait();
            online = Connect(TestGame.Server.OnlinePort);
            Send(online, "50000~" + suid + ",127.0.0.1,0,x,0,0");
        }
        static Tcp Connect(int port) => new Tcp("127.0.0.1", port) { ReceiveTimeout = 100 };
        public void Send(Tcp c, string line) => c.GetStream().Write(Encoding.UTF8.GetBytes(line + "\r\n"));
        public void Fight(int type, string line) => Send(battle, type + "," + line);

        // What the servers sent so far; the first match of the pattern once it came.
        public string Wait(Host h, string pattern)
        {
            var buf = new byte[8192];
            for (int i = 0; i < 100; i++)
            {
                foreach (var c in new[] { online, battle })
                    try { if (c != null && c.Available > 0) got += Regex.Unescape(Encoding.UTF8.GetString(buf, 0, c.GetStream().Read(buf))); } catch (System.IO.IOException) { }
                var m = Regex.Match(got, pattern);
                if (m.Success) { got = got.Substring(m.Index + m.Length); return m.Groups[m.Groups.Count - 1].Value; }
                h.RunFor(0.1f);
            }
            throw new Exception("no " + pattern + " in " + got);
        }

        // Matched: joins the battle room the online server named, and is ready and loaded.
        public string Join(Host h)
        {
            var room = Wait(h, "\"type\":80011,\"info\":\"([^\"]*)\"").Split('|');
            battle = Connect(int.Parse(room[2]));
            Fight(4000, "0~" + room[0] + "~" + room[3] + "~0~" + suid + "|x");
            Wait(h, "\"type\":2000");
            Fight(1014, room[0] + "|" + suid + "|" + room[3]);
            Fight(1020, room[0] + "|" + suid + "|100");
            Fight(1006, room[0] + "|" + suid);
            Fight(1040, room[0] + "|" + suid + "|1000|1000|1000|0");
            return room[0];
        }
    }

    [Fact]
    public void TwoPlayersAreMatchedFightAndTheWinnerRanksUp()
    {
        var h = Lobby();
        Account(Me).surplusintegral = LoginManage.Instant.loginData.surplusintegral = 95;
        var other = new Other();
        other.Send(other.online, "90000~" + other.suid + ",0,x");
        other.Send(other.online, "90004~0|" + other.suid);
        h.Do("call LobbyHUDControl.openDuizhan");
        h.Do("call LobbyHUDControl.openGameInfo 0");
        Assert.True(h.Until(() => LobbyHUDControl.Instance.isCreatRoomSucceed));
        h.Do("call haoyouduizhanScript.kaishizhandou");
        var room = other.Join(h);
        Assert.True(h.Until(() => Pipeifangjian.Instance.pipeichenggongPanel[0].activeSelf));
        Assert.Equal(0, BattleManage.Instant.battleData.aiNum);
        h.Do("call Pipeifangjian.zhunbeijiuxu");
        Assert.True(h.Until(() => BattleManage.Instant.battleData.battleState >= BattleState.Start, 20));
        // the other's top launched (its HP), then it falls (a hit the size of its HP)
        other.Wait(h, "\"type\":2005");
        other.Fight(1007, room + "|" + other.suid + "|-5000|" + Me + "|0");
        Assert.True(h.Until(() => GameHUDControl.Instance.GetComponent<WinScript>().shengliPanel.activeSelf, 10));
        Assert.True(Shows(h, "text=\"+10\""));
        h.Do("call GameHUDControl.backLobby");
        Assert.True(h.Until(() => LoadLevel.sceneName == "LobbyHUD"));
        Assert.True(h.Until(() => Shows(h, "tishengduanwei")));
        Assert.Equal(1, LoginManage.Instant.loginData.grading);
    }

    // A player alone: the countdown asks for an AI (90006) and the AI fills the seat; no one ready before the
    // ready time (20 s, given in ms) runs out fails the match and returns to the lobby, online again.
    [Fact]
    public void AlonePlayerGetsAnAIAndTheMatchFailsWhenNotReady()
    {
        var h = Lobby();
        h.Do("call LobbyHUDControl.openDuizhan");
        h.Do("call LobbyHUDControl.openGameInfo 0");
        Assert.True(h.Until(() => LobbyHUDControl.Instance.isCreatRoomSucceed));
        h.Do("call haoyouduizhanScript.kaishizhandou");
        Assert.True(h.Until(() => BattleManage.Instant.BattlePlayerCount() == 2, 20));
        Assert.Equal(1, BattleManage.Instant.battleData.aiNum);
        Assert.True(h.Until(() => Regex.IsMatch(h.Execute("show"), "已就绪，倒计时1\\d秒"), 2));
        Assert.True(h.Until(() => !Pipeifangjian.Instance.pipeiText[0].gameObject.activeSelf && Pipeifangjian.Instance.pipeizhuangtai == 0, 25));
        Assert.Equal(0, BattleManage.Instant.BattlePlayerCount());
        Assert.True(h.Until(() => State(Me) == 1));
    }

    // The friend room, the owner's side: open a room, invite a friend who is online; he declines (the tip), accepts (his seat
    // fills), is kicked (the seat clears), accepts again and leaves (the tip), accepts; the owner starts the match.
    [Fact]
    public void FriendRoomInviteDeclineAcceptKickLeaveAndStart()
    {
        var h = Lobby();
        var f = new Other(Me);
        h.Do("call LobbyHUDControl.openDuizhan");
        h.Do("call LobbyHUDControl.openGameInfo 0");
        Assert.True(h.Until(() => LobbyHUDControl.Instance.isCreatRoomSucceed && Shows(h, "玩家" + f.suid)));
        h.Do("call haoyouduizhanScript.kaishiyaoqing 0");
        var seat = haoyouduizhanScript.Instance.parent.GetChild(1);
        string Invited()
        {
            h.RunFor(3.1f);
            h.Do("call HaoYouBG_Obj_Script.yaoqing");
            var inv = f.Wait(h, "\"type\":80003,\"info\":\"([^\"]*)\"").Split('|');
            return string.Join(",", inv[0], inv[1], inv[2], f.suid, "x", inv[6]);
        }
        f.Send(f.online, "90002~" + Invited() + ",1");
        Assert.True(h.Until(() => Shows(h, "拒绝了对战邀请")));
        f.Send(f.online, "90002~" + Invited() + ",0");
        Assert.True(h.Until(() => seat.GetChild(0).gameObject.activeSelf));
        seat.GetComponent<tichuRoomScript>().tichuRoom();
        f.Wait(h, "你已被移出房间");
        Assert.True(h.Until(() => !seat.GetChild(0).gameObject.activeSelf && RoomManager.Instant.getRoomPlayers().Count == 1));
        f.Send(f.online, "90002~" + Invited() + ",0");
        Assert.True(h.Until(() => seat.GetChild(0).gameObject.activeSelf));
        f.Send(f.online, "90003~0|" + Me + "|" + f.suid + "|0");
        Assert.True(h.Until(() => Shows(h, "已退出房间") && !seat.GetChild(0).gameObject.activeSelf));
        f.Send(f.online, "90002~" + Invited() + ",0");
        Assert.True(h.Until(() => seat.GetChild(0).gameObject.activeSelf));
        h.Do("call haoyouduizhanScript.kaishizhandou");
        Assert.EndsWith("|2|0", f.Wait(h, "\"type\":80011,\"info\":\"([^\"]*)\""));
        Assert.True(h.Until(() => BattleManage.Instant.battleData.weizhiIndex == 1 && BattleManage.Instant.battleData.aiNum == 0));
    }

    // The friend room, the invited friend's side: an invitation not answered in 10 s closes; the next one accepted opens the
    // room with both seats; he leaves (the owner is told), accepts again, and the owner dissolving it closes it with the tip.
    [Fact]
    public void InvitedFriendSeesTheInvitationExpireAcceptsLeavesAndTheOwnerDissolves()
    {
        var h = Lobby();
        BattleManage.Instant.houseOwner = null;   // as a new process: never in a room
        var o = new Other(Me);
        o.Send(o.online, "90000~" + o.suid + ",0,x");
        o.Wait(h, "\"type\":80000");
        void Invite() => o.Send(o.online, "90001~" + o.suid + "|" + o.suid + "|" + Me + "|0|0");
        Invite();
        Assert.True(h.Until(() => Shows(h, "HaoYouYaoQingXiaoXi")));
        Assert.True(h.Until(() => !Shows(h, "HaoYouYaoQingXiaoXi"), 11));
        Invite();
        Assert.True(h.Until(() => Shows(h, "HaoYouYaoQingXiaoXi")));
        h.Do("call tongyiduizhanScript.tongyi");
        Assert.True(h.Until(() => LobbyHUDControl.Instance.openHaoyouduizhan && RoomManager.Instant.getRoomPlayers().Count == 2));
        h.RunFor(7);
        Assert.Equal(2, RoomManager.Instant.getRoomPlayers().Count);
        h.Do("call haoyouduizhanScript.exitRoom");
        Assert.Equal(Me, o.Wait(h, "\"type\":80009,\"info\":\"([^\"]*)\""));
        Assert.True(h.Until(() => Shows(h, "提示:已退出房间") && !LobbyHUDControl.Instance.openHaoyouduizhan));
        Invite();
        Assert.True(h.Until(() => Shows(h, "HaoYouYaoQingXiaoXi")));
        h.Do("call tongyiduizhanScript.tongyi");
        Assert.True(h.Until(() => LobbyHUDControl.Instance.openHaoyouduizhan && RoomManager.Instant.getRoomPlayers().Count == 2));
        o.Send(o.online, "90003~0|" + o.suid + "|" + o.suid + "|0");
        Assert.True(h.Until(() => Shows(h, "房主已解散房间") && !LobbyHUDControl.Instance.openHaoyouduizhan));
    }

    // 2v2 and free-for-all alone: three AIs fill the seats; the fight ends in the mode's result panel.
    [Theory, InlineData(1, "panel2v2"), InlineData(2, "panelLuandou")]
    public void TwoOnTwoAndFreeForAllFillWithAIsAndEndInTheirResult(int type, string panel)
    {
        var h = Lobby();
        h.Do("call LobbyHUDControl.openDuizhan");
        h.Do("call LobbyHUDControl.openGameInfo " + type);
        Assert.True(h.Until(() => LobbyHUDControl.Instance.isCreatRoomSucceed));
        h.Do("call haoyouduizhanScript.kaishizhandou");
        Assert.True(h.Until(() => BattleManage.Instant.BattlePlayerCount() == 4, 20));
        Assert.Equal(3, BattleManage.Instant.battleData.aiNum);
        h.Do("call Pipeifangjian.zhunbeijiuxu");
        Assert.True(h.Until(() => BattleManage.Instant.qovdDataList.Count == 4, 200));
        Assert.True(h.Until(() => ((UnityEngine.GameObject)typeof(WinScript).GetField(panel).GetValue(GameHUDControl.Instance.GetComponent<WinScript>())).activeSelf));
    }

    // In 2v2 the room screen draws seat 3 in the second place: its kick button removes the player of seat 3.
    [Fact]
    public void TwoOnTwoRoomKickRemovesThePlayerOfTheDrawnSeat()
    {
        var h = Lobby();
        h.Do("call LobbyHUDControl.openDuizhan");
        h.Do("call LobbyHUDControl.openGameInfo 1");
        Assert.True(h.Until(() => LobbyHUDControl.Instance.isCreatRoomSucceed));
        var (a, b) = (new Other(Me), new Other(Me));
        foreach (var f in new[] { a, b })
        {
            f.Send(f.online, "90002~1," + Me + "," + Me + "," + f.suid + ",x,0,0");
            Assert.True(h.Until(() => RoomManager.Instant.getRoomPlayers().Exists(p => p.suid == f.suid)));
        }
        Assert.Equal(3, RoomManager.Instant.getRoomPlayers().Find(p => p.suid == b.suid).ZuoWeiIndex);
        haoyouduizhanScript.Instance.parent.GetChild(1).GetComponent<tichuRoomScript>().tichuRoom();
        b.Wait(h, "你已被移出房间");
        Assert.True(h.Until(() => RoomManager.Instant.getRoomPlayers().Count == 2));
        Assert.Contains(RoomManager.Instant.getRoomPlayers(), p => p.suid == a.suid);
    }
}
