// Stand-in game server state (not the real server): accounts and what each one holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;

namespace GameServer
{
    public class Top
    {
        public int iuid, isplay, gyroexp, gyrolevel, advance, gyroskill, isZhanshi;
        public string gyroinfo, gyroName;
    }

    public class Chip
    {
        public int type, id, num, state;
        public string name = "";
    }

    public class Mail
    {
        public int mid, mailType, adjunctType;
        public string account, content, sendersuid, addresser, adjunct, adddate, opentime;
    }

    public class Msg
    {
        public int id, type, aid, num, received;
        public string from, text;
    }

    public class Acc
    {
        public string suid, uid, account = "", passwold = "", name, portrait = "0", standArchive = "~";
        public int sex, grading, arenaintegral, surplusintegral, arenaintegralMax = 100, win, countgame, countkill;
        public int wealth = 1000, diamond = 100, experience, zdtempo, jmtempo, newbiebag, marsbag;
        public List<Top> tops = new List<Top>();
        public Dictionary<(int, int), int> chips = new Dictionary<(int, int), int>();
        public List<Mail> mails = new List<Mail>();
        public HashSet<string> friends = new HashSet<string>();
        public Dictionary<string, string> requests = new Dictionary<string, string>();
        public List<Msg> msgs = new List<Msg>();
        public string gyroWall = "-1,-1,-1", honorWall = "-1,-1,-1", honors = "";
        public string day = "";
        public HashSet<string> visited = new HashSet<string>();
        public int[] taskId = new int[3], task = new int[3], awardTask = new int[3];
        public int sumTask, signDays, signedToday;
        public bool renamed;
        public int[] achProgress, achReceive;
        public List<string> heads = new List<string>();

        public Top Played => tops.FirstOrDefault(t => t.isplay == 1) ?? tops.FirstOrDefault();

        public int Chips(int type, int id) => chips.TryGetValue((type, id), out int n) ? n : 0;
        public void AddChips(int type, int id, int n) => chips[(type, id)] = Chips(type, id) + n;
    }

    public partial class Server
    {
        readonly Dictionary<string, Acc> accounts = new Dictionary<string, Acc>();
        readonly Dictionary<string, byte[]> images = new Dictionary<string, byte[]>();
        readonly Dictionary<string, string> codes = new Dictionary<string, string> { { "GIFT2026", "10:0:500,11:0:50" }, { "PARTS", "0:1:1,1:1:1,2:1:1,3:1:1" } };
        readonly HashSet<string> usedCodes = new HashSet<string>();
        readonly Dictionary<string, string> paid = new Dictionary<string, string>();
        int nextSuid = 100001, nextIuid = 1, nextMid = 1, nextMsg = 1, nextHead = 500001;

        static readonly string[] SignList = { "10:0:100", "11:0:10", "10:0:200", "4:0:1", "10:0:300", "11:0:20", "4:1:1" };

        /// <summary>Adds an account that logs in with account and password (tests and the start may seed them).</summary>
        public string AddAccount(string account, string passwold, string name = null)
        {
            lock (sync)
            {
                var a = NewAcc("u" + nextSuid, name);
                a.account = account;
                a.passwold = passwold;
                return a.suid;
            }
        }

        /// <summary>Adds a redeem code (CDK) and its reward, "type:id:num,...".</summary>
        public void AddCode(string code, string reward) { lock (sync) codes[code] = reward; }

        /// <summary>A test's own call: marks the purchase payIndex of this account paid, granting "gold,diamond,exp1,exp2,expBig,upStar,upMain,toupie".</summary>
        public void MarkPaid(string suid, int payIndex, string grant) { lock (sync) paid[suid + "|" + payIndex] = grant; }

        Acc NewAcc(string uid, string name)
        {
            var a = new Acc { suid = (nextSuid++).ToString(), uid = uid };
            a.name = name ?? "玩家" + a.suid;
            a.tops.Add(new Top { iuid = nextIuid++, gyroinfo = "0_0_0_0", gyroskill = 1, isplay = 1, gyroName = "我的陀螺" });
            for (int t = 0; t < 4; t++) a.AddChips(t, 0, 1);
            a.AddChips(4, 0, 2);
            a.AddChips(4, 1, 1);                                    // the middle card the guide's upgrade step (52) uses
            a.mails.Add(new Mail { mid = nextMid++, mailType = 0, account = "系统邮件", content = "欢迎", sendersuid = "0", addresser = "系统", adjunct = "10:0:100,11:0:10,4:0:1", adddate = Now() });
            accounts[a.suid] = a;
            return a;
        }

        static string Now() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        // Daily state (missions, sign-in, visit gifts) starts over on a new day.
        Acc Day(Acc a)
        {
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            if (a.day == today) return a;
            a.day = today;
            a.visited.Clear();
            a.signedToday = 0;
            int rows = Math.Max(3, Table("renwu").Count);
            var ids = Enumerable.Range(0, rows).OrderBy(_ => rnd.Next()).Take(3).ToArray();
            a.taskId = ids;
            a.task = new int[3];
            a.awardTask = new int[3];
            a.sumTask = 0;
            return a;
        }

        readonly Random rnd = new Random();

        // Grants one reward "type:id:num": 0-3 parts, 4 cards, 10 gold, 11 diamonds, 12 a top (id = name, num = skin).
        void Grant(Acc a, string reward)
        {
            foreach (var r in reward.Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var p = r.Split(':');
                int type = int.Parse(p[0]);
                if (type == 12) { a.tops.Add(new Top { iuid = nextIuid++, gyroinfo = p[2], gyroskill = int.Parse(p[2].Split('_')[0]) + 1, gyroName = p[1] }); continue; }
                int id = int.Parse(p[1]), num = int.Parse(p[2]);
                if (type == 10) a.wealth += num;
                else if (type == 11) a.diamond += num;
                else if (type <= 4) a.AddChips(type, id, num);
            }
        }

        // Spends gold (10) or diamonds (11); false when not enough is held.
        static bool Pay(Acc a, int kind, int num)
        {
            if (num < 0) return false;
            if (kind == 10 || kind == 0) { if (a.wealth < num) return false; a.wealth -= num; }
            else if (kind == 11 || kind == 1) { if (a.diamond < num) return false; a.diamond -= num; }
            return true;
        }

        // The inspector tables the game ships (Assets/Tables/NAME.json, {"dataArray":[...]}); empty when absent.
        readonly Dictionary<string, JsonData> tables = new Dictionary<string, JsonData>();
        JsonData Table(string name)
        {
            if (tables.TryGetValue(name, out var t)) return t;
            t = new JsonData();
            t.SetJsonType(JsonType.Array);
            for (var d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                string f = Path.Combine(d.FullName, "Assets", "Tables", name + ".json");
                if (!File.Exists(f)) continue;
                var jd = JsonMapper.ToObject(File.ReadAllText(f));
                if (jd.ContainsKey("dataArray")) t = jd["dataArray"];
                break;
            }
            return tables[name] = t;
        }

        static int Field(JsonData row, string key, int dflt)
        {
            if (row == null || !row.ContainsKey(key)) return dflt;
            return int.Parse(row[key].ToString());
        }

        JsonData Row(string table, int i) { var t = Table(table); return i >= 0 && i < t.Count ? t[i] : null; }

        // The login record (LoginData / PlayerData) built from the account and its deployed top.
        Dictionary<string, object> LoginData(Acc a)
        {
            var t = a.Played;
            return new Dictionary<string, object>
            {
                {"suid", a.suid}, {"uid", a.uid}, {"playerid", int.Parse(a.suid)}, {"account", a.account}, {"passwold", a.passwold},
                {"name", a.name}, {"sex", a.sex}, {"portrait", a.portrait}, {"grading", a.grading}, {"experience", a.experience},
                {"arenaintegral", a.arenaintegral}, {"arenaintegralMax", a.arenaintegralMax}, {"surplusintegral", a.surplusintegral},
                {"wealth", a.wealth}, {"diamond", a.diamond}, {"id", t.iuid}, {"skill", t.gyroskill}, {"skin", t.gyroinfo},
                {"starlevel", t.gyrolevel}, {"advance", t.advance}, {"gyroName", t.gyroName}, {"levelExp", t.gyroexp},
                {"winRate", a.countgame == 0 ? 0 : a.win * 100 / a.countgame}, {"win", a.win}, {"countgame", a.countgame},
                {"countkill", a.countkill}, {"arenaranking", Rank(a)}, {"newbiebag", a.newbiebag}, {"marsbag", a.marsbag},
                {"standArchive", a.standArchive}, {"zdtempo", a.zdtempo}, {"jmtempo", a.jmtempo}
            };
        }

        List<Acc> Ranked() => accounts.Values.OrderByDescending(x => x.grading).ThenByDescending(x => x.arenaintegral).ThenBy(x => x.suid).ToList();
        int Rank(Acc a) => Ranked().IndexOf(a) + 1;

        // "suid|name|level|portrait|winNum|arenaintegral|combatNum|killNum|exp|nextExp|skin|starLevel|advance|tlName|top"
        string RankRow(Acc a, int top)
        {
            var t = a.Played;
            return string.Join("|", a.suid, a.name, a.grading, a.portrait, a.win, a.arenaintegral, a.countgame, a.countkill,
                a.surplusintegral, a.arenaintegralMax, t.gyroinfo, t.gyrolevel, t.advance, t.gyroName, top);
        }

        // "suid:portrait:name:grading:winrate:score:given:online:message"
        string FriendRow(Acc a, Acc me, string message = "null")
        {
            string rate = (a.countgame == 0 ? 0 : a.win * 100 / a.countgame) + "%";
            return string.Join(":", a.suid, a.portrait, Clean(a.name), a.grading, rate, a.arenaintegral,
                me.visited.Contains(a.suid) ? 1 : 0, Online(a.suid), Clean(message));
        }

        // Text that travels inside ',' ':' ';' '|' '~' separated records loses those characters.
        static string Clean(string s) => new string((s ?? "").Select(c => ",:;|~{}".IndexOf(c) >= 0 ? ' ' : c).ToArray());

        // "onlyID:type:id:time,..." honours, "id,suid,portrait,name,grading,text,type,id,num,isReceive;..." messages
        string Liuyan(Acc owner) => string.Join(";", owner.msgs.Select(m =>
        {
            var f = accounts.TryGetValue(m.from, out var x) ? x : owner;
            return string.Join(",", m.id, f.suid, f.portrait, Clean(f.name), f.grading, Clean(m.text), m.type, m.aid, m.num, m.received);
        }));
    }
}
