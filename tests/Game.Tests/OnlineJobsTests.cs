// The online jobs (J18 matches, J19 the friend room) through the Player's host; the other player is a plain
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
    static GameServer.Acc Account(string suid) => (GameServer.Acc)((IDictionary)typeof(GameServer.Server).GetField("accounts", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(TestGame.Server))[suid];

    // The other player: an account of its own, on the online server (and later the battle server).
    class Other
    {
        public readonly string suid = LitJson.JsonMapper.ToObject(new HttpClient().GetStringAsync(HttpDelegate.MySrvicesUrl.mLoginUrl +
            "{\"uid\":\"" + Guid.NewGuid().ToString("N") + "\",\"appName\":\"18\",\"channeled\":\"1\",\"version\":\"1.0\"}").Result)["rest"]["suid"].ToString();
        public Tcp online, battle;
        string got = "";

        public Other() { online = Connect(TestGame.Server.OnlinePort); Send(online, "50000~" + suid + ",127.0.0.1,0,x,0,0"); }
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
}
