// Stand-in game server (not the real one): one answer per NAME.do, computed from the request and the state.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        // {"code","data","context","rest"}, the keys left out when null (MyHttp's own readers of QurPartUser and BindingAccount need all four).
        static string R(int code, object data = null, object context = null, object rest = null)
        {
            var d = new Dictionary<string, object> { { "code", code } };
            if (data != null) d["data"] = data;
            if (context != null) d["context"] = context;
            if (rest != null) d["rest"] = rest;
            return JsonMapper.ToJson(d);
        }

        static string S(JsonData r, string k) => r.ContainsKey(k) && r[k] != null ? r[k].ToString() : "";
        static int I(JsonData r, string k) => int.TryParse(S(r, k), out int v) ? v : 0;
        Acc A(JsonData r, string k = "suid") => accounts.TryGetValue(S(r, k), out var a) ? Day(a) : null;
        Top T(Acc a, JsonData r) => a.tops.FirstOrDefault(t => t.iuid.ToString() == S(r, "iuid"));
        string Host(int port) => "127.0.0.1:" + port;

        string Answer(string name, JsonData r)
        {
            Acc a = A(r), f;
            Top t;
            switch (name)
            {
                // the switches as the game defaults them (GameData: all off), with the debug log on
                case "getCs": return JsonMapper.ToJson(new Dictionary<string, object> { { "code", 0 }, { "object", "0,0,0,1,0,0" } });
                case "getServerTime": return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds).ToString();
                case "Login":
                    a = accounts.Values.FirstOrDefault(x => x.uid == S(r, "uid") && x.account == "") ?? NewAcc(S(r, "uid"), null);
                    return R(0, Host(BattlePort), Host(OnlinePort), LoginData(a));
                case "Landing":
                    a = accounts.Values.FirstOrDefault(x => x.account != "" && x.account == S(r, "account"));
                    if (a == null) return R(1, context: "账号不存在");
                    if (a.passwold != S(r, "passwold")) return R(2, context: "密码错误");
                    return R(0, Host(BattlePort), Host(OnlinePort), LoginData(Day(a)));
                case "BindingAccount":
                    if (a == null || a.account != "" || S(r, "account") == "" || accounts.Values.Any(x => x.account == S(r, "account"))) return R(1, "", "用户名存在或已绑定", "");
                    a.account = S(r, "account");
                    a.passwold = S(r, "passwold");
                    return R(0, a.account, null, a.passwold);
                case "QurPartUser": return a == null ? R(1, "", "no user", "") : R(0, LoginData(a), "", "");
                case "qurAllPortrait":
                    if (a == null || a.heads.Count == 0) return R(1, context: "none");
                    return R(0, string.Join("~", a.heads.Select(h => h + ",1")));
                case "insertPortrait":
                    if (a == null) return R(1, context: "no user");
                    string iuid = (nextHead++).ToString();
                    images[iuid] = System.Text.Encoding.Latin1.GetBytes(S(r, "bytes"));
                    a.heads.Add(iuid);
                    return R(0, iuid, null, S(r, "iconid"));
                case "imgsAddress":
                {
                    var ids = S(r, "portrait").Split(',').Where(images.ContainsKey).ToList();
                    return R(0, ids.Select(i => "http://" + Host(HttpPort) + "/img/" + i + ".png").ToList(), S(r, "grading"), ids);
                }
                case "deleteheadportrait":
                    if (a == null || !a.heads.Remove(S(r, "headportrait"))) return R(1, context: "none");
                    if (a.portrait == S(r, "headportrait")) a.portrait = "0";
                    return R(0, S(r, "headportrait"));
                case "updatePortrait":
                    if (a == null || (S(r, "portrait").Length >= 3 && !a.heads.Contains(S(r, "portrait")))) return R(1, context: "none");
                    a.portrait = S(r, "portrait");
                    return R(0, a.portrait);
                case "upName":
                    if (a == null) return R(1, context: "no user");
                    if (accounts.Values.Any(x => x != a && x.name == S(r, "name"))) return R(2, context: "名字重复");
                    // the first rename is free
                    if (a.renamed && !Pay(a, 11, 100)) return R(1, context: "钻石不足");
                    a.renamed = true;
                    a.name = S(r, "name");
                    a.sex = I(r, "sex");
                    return R(0, a.name);
                case "qurRedeemcode":
                {
                    string code = S(r, "redeem");
                    if (a == null || !codes.ContainsKey(code)) return R(1, context: "wrong code");
                    if (!usedCodes.Add(code)) return R(2, context: "used");
                    Grant(a, codes[code]);
                    return R(0, codes[code]);
                }
                // mail
                case "qurMail": return a == null || a.mails.Count == 0 ? R(1, context: "none") : R(0, a.mails);
                case "receiveMail":
                case "deleMail":
                case "openMail":
                {
                    var owner = accounts.Values.FirstOrDefault(x => x.mails.Any(m => m.mid == I(r, "mid")));
                    if (owner == null) return R(1, context: "none");
                    var m = owner.mails.First(x => x.mid == I(r, "mid"));
                    if (name == "deleMail") owner.mails.Remove(m);
                    else if (name == "openMail") m.opentime ??= Now();
                    else
                    {
                        if (m.adjunctType != 0 || string.IsNullOrEmpty(m.adjunct)) return R(1, context: "nothing to claim");
                        Grant(owner, m.adjunct);
                        m.adjunctType = 1;
                    }
                    return R(0, null, m.mid);
                }
                case "newMail":
                {
                    if (!accounts.TryGetValue(S(r, "suid"), out var to) || !accounts.TryGetValue(S(r, "sendersuid"), out var from)) return R(2, context: "no user");
                    string adj = S(r, "adjunct");
                    var cost = adj.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Split(':')).ToList();
                    if (cost.Sum(c => c[0] == "10" ? int.Parse(c[2]) : 0) > from.wealth || cost.Sum(c => c[0] == "11" ? int.Parse(c[2]) : 0) > from.diamond) return R(1, context: "资源不足");
                    foreach (var c in cost) Pay(from, int.Parse(c[0]), int.Parse(c[2]));
                    to.mails.Add(new Mail { mid = nextMid++, mailType = I(r, "mailType"), account = S(r, "account"), content = S(r, "content"), sendersuid = from.suid, addresser = from.name, adjunct = adj, adddate = Now(), adjunctType = adj == "" ? 1 : 0 });
                    return R(0);
                }
                // rankings
                case "TopWorld":
                {
                    var all = Ranked();
                    int n = I(r, "type") == 0 ? 10 : 50;
                    return a == null ? R(1, context: "no user") : R(0, all.Take(n).Select((x, i) => RankRow(x, i + 1)).ToList(), I(r, "type"), RankRow(a, all.IndexOf(a) + 1));
                }
                case "TopFriend":
                {
                    if (a == null) return R(1, context: "no user");
                    var all = Ranked().Where(x => x == a || a.friends.Contains(x.suid)).ToList();
                    return R(0, all.Select((x, i) => RankRow(x, i + 1)).ToList(), null, RankRow(a, all.IndexOf(a) + 1));
                }
                // friends
                case "qurFriend":
                    if (a == null) return R(1, context: "no user");
                    return R(0, a.friends.Select(s => FriendRow(accounts[s], a)).ToList(), null, Ranked().Where(x => x == a || a.friends.Contains(x.suid)).ToList().IndexOf(a) + 1 + "");
                case "addFriend":
                    if (a == null || !accounts.TryGetValue(S(r, "fsuid"), out f) || f == a) return R(2, context: "没有找到对应玩家");
                    if (a.friends.Contains(f.suid)) return R(1, context: "好友已存在");
                    f.requests[a.suid] = S(r, "text");
                    return R(0);
                case "gainFriend":
                    if (a == null || a.requests.Count == 0) return R(1, context: "none");
                    return R(0, a.requests.Where(q => accounts.ContainsKey(q.Key)).Select(q => FriendRow(accounts[q.Key], a, q.Value)).ToList());
                case "updateFriend":
                    if (a == null || !accounts.TryGetValue(S(r, "fsuid"), out f) || !a.requests.ContainsKey(f.suid)) return R(2, context: "没有好友申请");
                    a.requests.Remove(f.suid);
                    if (f == a || a.friends.Contains(f.suid)) return R(1, context: "好友已经存在");
                    a.friends.Add(f.suid);
                    f.friends.Add(a.suid);
                    return R(0, f.suid);
                case "delectApplyFriend":
                    if (a == null || !a.requests.Remove(S(r, "fsuid"))) return R(1, context: "none");
                    return R(0, S(r, "fsuid"));
                case "deleteFriend":
                    if (a == null || !a.friends.Remove(S(r, "fsuid"))) return R(1, context: "不是好友");
                    if (accounts.TryGetValue(S(r, "fsuid"), out f)) f.friends.Remove(a.suid);
                    return R(0, S(r, "fsuid"));
                case "randomFriend":
                case "queryGyroFriend":
                {
                    if (a == null) return R(1, context: "none");
                    var found = accounts.Values.Where(x => x != a && (name == "randomFriend" ? !a.friends.Contains(x.suid) : x.name == S(r, "name")))
                        .OrderBy(_ => rnd.Next()).Take(10).Select(x => FriendRow(x, a)).ToList();
                    return found.Count == 0 ? R(1, context: "没有找到对应玩家") : R(0, found);
                }
                // personal space
                case "interspaceMsg":
                {
                    if (a == null || !accounts.TryGetValue(S(r, "lsuid"), out var o)) return R(1, context: "no user");
                    var d = new Dictionary<string, object> { { "liuyan", Liuyan(o) }, { "rongyu", o.honors }, { "honorStand", o.honorWall }, { "qiang", o.gyroWall } };
                    if (I(r, "type") == 0) return R(0, d, "0," + o.suid);
                    d["reserve"] = o.tops;
                    return R(0, d, "1," + o.suid, (a.visited.Contains(o.suid) ? 1 : 0) + ":" + a.visited.Count + "/5");
                }
                case "wallGyro":
                {
                    if (a == null) return R(1, context: "no user");
                    string wall = S(r, "wall");
                    var slots = wall.Split(',');
                    bool tops = I(r, "type") == 0;
                    bool ok = slots.Length == (tops ? a.gyroWall : a.honorWall).Split(',').Length && slots.All(s => s == "-1" ||
                        (tops ? a.tops.Any(x => x.iuid.ToString() == s) : a.honors.Split(',').Any(h => h.Split(':')[0] == s)));
                    if (!ok) return R(1, context: "wrong wall");
                    if (tops) { a.gyroWall = wall; foreach (var x in a.tops) x.isZhanshi = slots.Contains(x.iuid.ToString()) ? 1 : 0; }
                    else a.honorWall = wall;
                    return R(0, wall, tops ? "0" : "1");
                }
                case "gyorNum":
                {
                    if (a == null) return R(1, context: "no user");
                    bool tops = I(r, "type") == 0;
                    int n = (tops ? a.gyroWall : a.honorWall).Split(',').Length;
                    int need = 10 * n;
                    if (n >= 6 || !Pay(a, 11, need)) return R(1, context: "资源不足");
                    string wall = (tops ? a.gyroWall : a.honorWall) + ",-1";
                    if (tops) a.gyroWall = wall; else a.honorWall = wall;
                    return R(0, wall, tops ? "0" : "1", "11," + (n + 1) + "," + need);
                }
                case "receiveFriend":
                    if (a == null || !accounts.ContainsKey(S(r, "fsuid")) || a.visited.Count >= 5 || !a.visited.Add(S(r, "fsuid"))) return R(1, context: "已领取");
                    Grant(a, "10:0:50");
                    return R(0, "10:0:50");
                case "addMsg":
                {
                    if (a == null || !accounts.TryGetValue(S(r, "lsuid"), out var me)) return R(1, context: "no user");
                    int type = I(r, "awardtype"), num = I(r, "awardnum");
                    if ((type == 10 || type == 11) && !Pay(me, type, num)) return R(1, context: "资源不足");
                    a.msgs.Insert(0, new Msg { id = nextMsg++, from = me.suid, text = S(r, "text"), type = type, aid = I(r, "awardid"), num = num, received = type == 10 || type == 11 ? 0 : 1 });
                    return R(0, type + ":" + I(r, "awardid") + ":" + num, null, Clean(S(r, "text")));
                }
                case "upMsg":
                case "onUpMsg":
                {
                    if (a == null) return R(1, context: "no user");
                    var open = a.msgs.Where(m => m.received == 0 && (name == "onUpMsg" || m.id == I(r, "lid"))).ToList();
                    if (open.Count == 0) return R(1, context: "暂无领取内容");
                    foreach (var m in open) { m.received = 1; Grant(a, m.type + ":" + m.aid + ":" + m.num); }
                    return R(0, string.Join(",", open.Select(m => m.id)));
                }
                // achievements, missions, sign-in
                case "qurAchievement":
                    if (a == null) return R(1, context: "no user");
                    Ach(a);
                    return R(0, string.Join(",", a.achProgress), null, string.Join(",", a.achReceive));
                case "upAchievement":
                    if (a == null) return R(1, context: "no user");
                    Ach(a);
                    if (I(r, "typeid") < 0 || I(r, "typeid") >= a.achProgress.Length) return R(1, context: "参数不合法");
                    a.achProgress[I(r, "typeid")] = I(r, "tyoeprogress");
                    return R(0, I(r, "typeid"), null, I(r, "tyoeprogress"));
                case "drawAward":
                {
                    if (a == null) return R(1, context: "no user");
                    Ach(a);
                    int i = I(r, "receive"), type = I(r, "typeid");
                    var row = Row("chengjiu", i);
                    if (i < 0 || i >= a.achReceive.Length || a.achReceive[i] == 1 || type >= a.achProgress.Length || I(r, "tyoeprogress") < Field(row, "xuqiu", 1)) return R(1, context: "未完成或已领取");
                    a.achReceive[i] = 1;
                    a.achProgress[type] = Math.Max(a.achProgress[type], I(r, "tyoeprogress"));
                    string award = Award(row);
                    Grant(a, award.Replace(',', ':'));
                    a.honors += (a.honors == "" ? "" : ",") + (i + 1) + ":" + type + ":" + i + ":" + DateTime.Now.ToString("yyyy-MM-dd");
                    return R(0, award, null, i);
                }
                case "taskMsg":
                case "upTask":
                    if (a == null) return R(1, context: "no user");
                    if (name == "upTask")
                    {
                        if (I(r, "taskIndex") < 0 || I(r, "taskIndex") > 2) return R(1, context: "参数不合法");
                        a.task[I(r, "taskIndex")] = I(r, "tasknum");
                    }
                    return R(0, new Dictionary<string, object> { { "sumtaskaward", a.sumTask }, { "taskid", string.Join(",", a.taskId) }, { "task", string.Join(",", a.task) }, { "awardtask", string.Join(",", a.awardTask) } });
                case "upTaskAward":
                {
                    int i = I(r, "taskIndex");
                    if (a == null || i < 0 || i > 2 || a.awardTask[i] == 1) return R(1, context: "已领取");
                    var row = Row("renwu", a.taskId[i]);
                    if (I(r, "tasknum") < Field(row, "xuqiu", 1)) return R(1, context: "任务未完成");
                    a.awardTask[i] = 1;
                    a.task[i] = I(r, "tasknum");
                    string award = Award(row);
                    Grant(a, award.Replace(',', ':'));
                    return R(0, i, null, award);
                }
                case "upSumTask":
                    if (a == null) return R(1, context: "no user");
                    if (a.sumTask == 1) return R(2, context: "已经领取");
                    if (Enumerable.Range(0, 3).Any(k => a.awardTask[k] == 0 && a.task[k] < Field(Row("renwu", a.taskId[k]), "xuqiu", 1))) return R(1, context: "请先完成所有任务");
                    a.sumTask = 1;
                    return R(0, "1");
                case "qurGyroSign": return a == null ? R(1, context: "no user") : R(a.signedToday, string.Join(",", SignList), null, a.signDays);
                case "qurSign":
                    if (a == null || a.signedToday == 1) return R(1, context: "已签到");
                    Grant(a, SignList[a.signDays]);
                    a.signedToday = 1;
                    a.signDays = (a.signDays + 1) % SignList.Length;
                    return R(0);
                // tops and parts
                case "qurGyroList": return a == null ? R(1, context: "no user") : R(0, a.tops);
                case "AddGyroinfo":
                {
                    if (a == null) return R(1, context: "no user");
                    var parts = S(r, "gyroinfo").Split('_').Select(int.Parse).ToArray();
                    if (parts.Length != 4 || Enumerable.Range(0, 4).Any(k => a.Chips(k, parts[k]) < 1)) return R(1, context: "材料不足");
                    for (int k = 0; k < 4; k++) a.AddChips(k, parts[k], -1);
                    t = new Top { iuid = nextIuid++, gyroinfo = S(r, "gyroinfo"), gyroskill = parts[0] + 1, gyroName = S(r, "gyroName") };
                    a.tops.Add(t);
                    return R(0, t);
                }
                case "splitGyro":
                    if (a == null || (t = T(a, r)) == null) return R(2, context: "陀螺不存在");
                    if (t.isplay == 1 || a.gyroWall.Split(',').Contains(t.iuid.ToString()) || a.tops.Count == 1) return R(1, context: "使用中");
                    a.tops.Remove(t);
                    a.wealth += I(r, "capacity") / 10;
                    var back = t.gyroinfo.Split('_').Select((p, k) => k + ":" + p + ":1").ToList();
                    Grant(a, string.Join(",", back));
                    return R(0, string.Join("~", back), null, t.iuid);
                case "upGyroName":
                    if (a == null || (t = T(a, r)) == null) return R(2, context: "陀螺不存在");
                    if (!Pay(a, 11, 100)) return R(1, context: "钻石不足");
                    t.gyroName = S(r, "gyroName");
                    return R(0, t.iuid, null, t.gyroName);
                case "qurMaterialList":
                {
                    if (a == null) return R(1, context: "no user");
                    var bag = new Dictionary<string, object>();
                    string[] keys = { "tl_xin", "tl_kui", "tl_zuo", "tl_jian", "tl_expCard" };
                    for (int k = 0; k < 5; k++)
                        bag[keys[k]] = a.chips.Where(c => c.Key.Item1 == k).OrderBy(c => c.Key.Item2)
                            .Select(c => new Chip { type = k, id = c.Key.Item2, num = c.Value, state = c.Value > 0 ? 2 : 0 }).ToList();
                    return R(0, bag);
                }
                case "buyOnexpend":
                {
                    int type = I(r, "type"), id = I(r, "id"), num = I(r, "num");
                    if (a == null || type < 0 || type > 4 || num <= 0) return R(1, context: "购买失败");
                    if (!Pay(a, I(r, "expendType") == 0 ? 10 : 11, I(r, "expendNumber"))) return R(2, context: "资源不足");
                    a.AddChips(type, id, num);
                    return R(0, a.Chips(type, id), null, new Dictionary<string, object> { { "suid", a.suid }, { "level", a.grading }, { "wealth", a.wealth }, { "diamond", a.diamond }, { "experience", a.experience }, { "levelExp", a.Played.gyroexp } });
                }
                case "addGyroExp":
                {
                    if (a == null || (t = T(a, r)) == null) return R(2, context: "陀螺不存在");
                    int id = I(r, "id"), num = Math.Max(1, I(r, "num"));
                    if (a.Chips(4, id) < num) return R(1, context: "材料不足");
                    a.AddChips(4, id, -num);
                    t.gyroexp += I(r, "gyroexp");
                    for (int need; t.gyrolevel < 5 && t.gyroexp >= (need = Field(Row("xingjiData", t.advance * 5 + t.gyrolevel), "xiaohaoexp", 100 * (t.advance * 5 + t.gyrolevel + 1)));)
                    {
                        t.gyroexp -= need;
                        t.gyrolevel++;
                    }
                    return R(0, t.iuid, t.gyroexp, string.Join(",", t.gyrolevel, t.advance, t.gyroexp, 0, a.Chips(4, id)));
                }
                case "advanceGyro":
                {
                    if (a == null || (t = T(a, r)) == null) return R(1, context: "陀螺不存在");
                    int card = a.Chips(4, t.advance == 0 ? 3 : 4) > 0 ? (t.advance == 0 ? 3 : 4) : (t.advance == 0 ? 4 : 3);
                    if (t.advance >= 2 || a.Chips(4, card) < 1) return R(2, context: "材料不足");
                    a.AddChips(4, card, -1);
                    t.advance++;
                    t.gyrolevel = 0;
                    t.gyroexp = 0;
                    return R(0, t.advance);
                }
                case "newGyro":
                    if (a == null || (t = T(a, r)) == null) return R(2, context: "陀螺不存在");
                    foreach (var x in a.tops) x.isplay = x == t ? 1 : 0;
                    return R(0, t.iuid);
                // resources, results, progress
                case "addTreasure":
                    if (a == null) return R(2, context: "用户不存在");
                    if (I(r, "wealth") < 0 || I(r, "diamond") < 0) return R(1, context: "资源添加失败");
                    a.wealth += I(r, "wealth");
                    a.diamond += I(r, "diamond");
                    a.experience += I(r, "experience");
                    return R(0, a.wealth + "|" + a.diamond);
                case "GyroStandalone":
                {
                    int type = I(r, "type"), i = I(r, "index");
                    if (a == null || type < 0 || type > 1 || S(r, "datas").Split(',').Any(x => !int.TryParse(x, out _))) return R(1, context: "参数不合法");
                    var sides = a.standArchive.Split('~').Select(s => s.Split(';', StringSplitOptions.RemoveEmptyEntries).ToList()).ToArray();
                    if (i > sides[type].Count || i < 0) return R(1, context: "参数不合法");
                    if (i == sides[type].Count) sides[type].Add(S(r, "datas")); else sides[type][i] = S(r, "datas");
                    a.standArchive = string.Join(";", sides[0]) + "~" + string.Join(";", sides[1]);
                    return R(0);
                }
                case "upTempo":
                    if (a == null) return R(1, context: "no user");
                    a.zdtempo = I(r, "zdtempo");
                    a.jmtempo = I(r, "jmtempo");
                    return R(0);
                case "checkGradingNum":
                    return a == null ? R(1, 0, 0, 0) : R(0, a.surplusintegral, a.grading, a.arenaintegralMax);
                case "billingMsg":
                {
                    if (a == null || !paid.Remove(a.suid + "|" + I(r, "payIndex"), out var grant)) return R(3, context: "unpaid");
                    var g = grant.Split(',').Select(int.Parse).ToArray();
                    a.wealth += g[0];
                    a.diamond += g[1];
                    for (int k = 0; k < 5; k++) a.AddChips(4, k, g[2 + k]);
                    for (int k = 0; k < g[7]; k++) a.tops.Add(new Top { iuid = nextIuid++, gyroinfo = "1_1_1_1", gyroskill = 2, gyroName = "霸气的陀螺" });
                    if (I(r, "payIndex") == 8) a.newbiebag = 1;
                    if (I(r, "payIndex") == 9) a.marsbag = 1;
                    return R(0, string.Join(",", a.wealth, a.diamond, a.Chips(4, 0), a.Chips(4, 1), a.Chips(4, 2), a.Chips(4, 3), a.Chips(4, 4), g[7]), I(r, "payIndex"), S(r, "timeCode"));
                }
            }
            return R(1, context: "unknown request " + name);
        }

        // A table reward: jianglitype 0 gold, 1 diamonds (the reward types 10 and 11), jianglinum the amount.
        static string Award(JsonData row) => (10 + Field(row, "jianglitype", 0)) + ",0," + Field(row, "jianglinum", 100);

        // Achievement progress by type and claims by row, sized from the game's chengjiu table.
        void Ach(Acc a)
        {
            if (a.achReceive != null) return;
            var rows = Table("chengjiu");
            int n = Math.Max(1, rows.Count), types = 1;
            for (int i = 0; i < rows.Count; i++) types = Math.Max(types, Field(rows[i], "type", 0) + 1);
            a.achReceive = new int[n];
            a.achProgress = new int[Math.Max(types, 16)];
        }
    }
}
