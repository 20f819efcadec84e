// Stand-in online (lobby) and battle servers (not the real ones): presence, friend rooms and
// invitations, matchmaking with AI fill, and battle rooms that relay the players' messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Server
    {
        class Room { public string owner; public int type; public List<string> members = new List<string>(); public bool waiting; }

        class Fighter
        {
            public string suid, name = "", portrait = "0", skin = "0_0_0_0";
            public int seat, skill = 1, level, advance, hp, maxHp, kills, state, progress, make, bear, props;
            public bool ai, ready, loaded, dead;
            public Conn conn;
        }

        class Battle { public int id, type, stage; public List<Fighter> f = new List<Fighter>(); public HashSet<int> propSeats = new HashSet<int>(); public bool started => stage > 0; }

        readonly Dictionary<string, Conn> online = new Dictionary<string, Conn>();
        readonly Dictionary<string, int> states = new Dictionary<string, int>();
        readonly Dictionary<string, Room> rooms = new Dictionary<string, Room>();
        readonly Dictionary<int, Battle> battles = new Dictionary<int, Battle>();
        readonly List<Conn> battleConns = new List<Conn>();
        int nextRoom = 1;
        const int MatchTime = 15;

        IEnumerable<Conn> AllConns() => online.Values.Concat(battleConns).ToList();
        int Online(string suid) => online.ContainsKey(suid) ? (states.TryGetValue(suid, out int s) ? s : 1) : 0;
        // A player's state (0 offline, 1 online, 2 in battle), told to his friends who are online.
        void SetState(string suid, int state)
        {
            states[suid] = state;
            if (accounts.TryGetValue(suid, out var a)) foreach (var f in a.friends) Tell(f, 80014, suid + "~" + Online(suid));
        }

        void Tell(string suid, int type, string info) { if (online.TryGetValue(suid, out var c)) c.Send(type, info); }
        static int Need(int type) => type == 0 ? 2 : 4;
        Room RoomOf(string suid) => rooms.Values.FirstOrDefault(r => r.members.Contains(suid));

        // "suid|uid|name|id|sex|portrait|level|experience|arenaintegral|wealth|diamond|skill|skin|starlevel|levelExp|winRate|advance"
        string Player(string suid)
        {
            var a = accounts[suid];
            var t = a.Played;
            return string.Join("|", a.suid, a.uid, Clean(a.name), t.iuid, a.sex, a.portrait, a.grading, a.experience, a.arenaintegral,
                a.wealth, a.diamond, t.gyroskill, t.gyroinfo, t.gyrolevel, t.gyroexp, a.countgame == 0 ? 0 : a.win * 100 / a.countgame, t.advance);
        }

        void OnlineLine(Conn c, string line)
        {
            int cut = line.IndexOf('~');
            if (cut < 0 || !int.TryParse(line.Substring(0, cut), out int type)) return;
            string info = line.Substring(cut + 1);
            var p = info.Split(',');
            var q = info.Split('|');
            switch (type)
            {
                case 50000:
                    if (!accounts.ContainsKey(p[0])) { c.Send(50000, "no user", 1); return; }
                    c.Suid = p[0];
                    online[c.Suid] = c;
                    SetState(c.Suid, 1);
                    break;
                case 50002:
                case 90008:
                    if (p.Length > 1 && int.TryParse(p[1], out int st)) SetState(p[0], st);
                    break;
                case 50007:
                    if (p.Length > 1 && accounts.TryGetValue(p[0], out var me) && me.friends.Contains(p[1])) Tell(p[1], 60003, Clean(me.name));
                    break;
                case 50008:
                    c.Send(60004, "");
                    break;
                case 90007:
                    foreach (var s in info.Split(new[] { ',', '|', '~', ':', ';' }, StringSplitOptions.RemoveEmptyEntries))
                        if (accounts.ContainsKey(s)) c.Send(80014, s + "~" + Online(s));
                    break;
                case 90000:
                {
                    // a player in another's room opens none of his own
                    if (!accounts.ContainsKey(p[0]) || p.Length < 2 || RoomOf(p[0]) is Room r0 && r0.owner != p[0]) return;
                    Leave(p[0], false);
                    rooms[p[0]] = new Room { owner = p[0], type = int.Parse(p[1]), members = { p[0] } };
                    c.Send(80000, "0");
                    break;
                }
                case 90001:
                {
                    // houseSuid|mySuid|friendSuid|gameType|yaoqingType -> 80003 "roomType|roomPSuid|fromPSuid|fromName|fromDuanWei|portrait|InvitationType"
                    if (q.Length < 5 || !rooms.TryGetValue(q[0], out var room) || !accounts.TryGetValue(q[1], out var from)) { c.Send(80006, "房间不存在"); return; }
                    int state = Online(q[2]);
                    c.Send(80013, state.ToString());
                    if (state == 1) Tell(q[2], 80003, string.Join("|", room.type, room.owner, from.suid, Clean(from.name), from.grading, from.portrait, q[4]));
                    break;
                }
                case 90002:
                {
                    // roomType,roomPSuid,fromPSuid,mySuid,<player>,InvitationType,0|1
                    if (p.Length < 5 || !accounts.TryGetValue(p[3], out var me2)) return;
                    if (p[p.Length - 1] != "0") { Tell(p[2], 80005, Clean(me2.name)); return; }
                    if (!rooms.TryGetValue(p[1], out var room) || room.waiting || room.members.Count >= Need(room.type)) { c.Send(80006, "加入失败"); return; }
                    Leave(me2.suid, false);
                    room.members.Add(me2.suid);
                    string all = string.Join("~", room.members.Select((m, i) => Player(m) + "|" + (i + 1)));
                    foreach (var m in room.members) Tell(m, 80004, all);
                    break;
                }
                case 90003:
                    // roomType|houseSuid|targetSuid|0 (leave) or 1 (kicked)
                    if (q.Length >= 3) Leave(q[2], q.Length > 3 && q[3] == "1");
                    break;
                case 90004:
                {
                    if (q.Length < 2 || !rooms.TryGetValue(q[1], out var room) || room.owner != q[1]) { c.Send(80006, "房间不存在"); return; }
                    room.waiting = true;
                    foreach (var m in room.members) Tell(m, 80010, MatchTime.ToString());
                    Match(room.type, false);
                    break;
                }
                case 90005:
                    if (q.Length > 1 && rooms.TryGetValue(q[1], out var gone)) gone.waiting = false;
                    break;
                case 90006:
                    if (q.Length > 1 && RoomOf(q[1]) is Room wait && wait.waiting) Match(wait.type, true, wait);
                    break;
            }
        }

        // A player leaves his friend room: the owner's leaving dissolves it.
        void Leave(string suid, bool kicked)
        {
            var room = RoomOf(suid);
            if (room == null) return;
            if (room.owner == suid)
            {
                rooms.Remove(suid);
                foreach (var m in room.members) Tell(m, 80012, "");
                return;
            }
            room.members.Remove(suid);
            Tell(suid, 80008, kicked ? "你已被移出房间" : "已退出房间");
            foreach (var m in room.members) Tell(m, 80009, suid);
        }

        // Rooms waiting for a match of one type are joined in order until a battle is full; with AI, the given room is filled with AI.
        void Match(int type, bool ai, Room only = null)
        {
            var take = new List<Room>();
            int n = 0;
            foreach (var r in only != null ? new List<Room> { only } : rooms.Values.Where(r => r.waiting && r.type == type).ToList())
                if (n + r.members.Count <= Need(type)) { take.Add(r); n += r.members.Count; }
            if (n == 0 || (n < Need(type) && !ai)) return;
            var b = new Battle { id = nextRoom++, type = type };
            foreach (var s in take.SelectMany(r => r.members))
                b.f.Add(new Fighter { suid = s, seat = b.f.Count + 1 });
            int aiNum = Need(type) - n;
            for (int i = 0; i < aiNum; i++)
            {
                var t = new[] { "0_0_0_0", "1_1_1_1", "2_0_1_2" }[rnd.Next(3)];
                b.f.Add(new Fighter { suid = "9" + b.id + "0" + b.f.Count, name = "电脑" + (b.f.Count + 1), portrait = rnd.Next(3).ToString(), skin = t, skill = t[0] - '0' + 1, seat = b.f.Count + 1, ai = true, ready = true });
            }
            battles[b.id] = b;
            foreach (var r in take) { r.waiting = false; rooms.Remove(r.owner); }
            foreach (var f in b.f.Where(x => !x.ai)) { SetState(f.suid, 2); Tell(f.suid, 80011, string.Join("|", b.id, "127.0.0.1", BattlePort, f.seat, aiNum)); }
        }

        void OnlineGone(Conn c)
        {
            if (c.Suid == "" || !online.TryGetValue(c.Suid, out var now) || now != c) return;
            Leave(c.Suid, false);
            online.Remove(c.Suid);
            SetState(c.Suid, 0);
        }

        // "roomId|seat|suid|uid|name|id|sex|portrait|level|experience|arenaintegral|wealth|diamond|skill|skin|starlevel|levelExp|winRate|advance"
        string Roster(Battle b) => string.Join("~", b.f.Select(f => f.ai
            ? string.Join("|", b.id, f.seat, f.suid, f.suid, f.name, 0, 0, f.portrait, 0, 0, 0, 0, 0, f.skill, f.skin, 0, 0, 0, 0)
            : b.id + "|" + f.seat + "|" + Player(f.suid)));

        void ToAll(Battle b, int type, string info, Fighter but = null) { foreach (var f in b.f) if (f.conn != null && f != but) f.conn.Send(type, info); }

        void BattleLine(Conn c, string line)
        {
            int cut = line.IndexOf(',');
            if (cut < 0 || !int.TryParse(line.Substring(0, cut), out int type)) return;
            string info = line.Substring(cut + 1);
            if (type == 4000)
            {
                // roomType~roomId~weizhiIndex~aiNum~suid|<player>
                var h = info.Split('|')[0].Split('~');
                if (h.Length < 5 || !int.TryParse(h[1], out int id) || !battles.TryGetValue(id, out var nb) || nb.started || nb.f.All(x => x.suid != h[4])) { c.Send(2014, ""); return; }
                c.Suid = h[4];
                c.RoomId = id;
                if (!battleConns.Contains(c)) battleConns.Add(c);
                nb.f.First(x => x.suid == c.Suid).conn = c;
                if (nb.f.Any(x => !x.ai && x.conn == null)) return;
                ToAll(nb, 2000, Roster(nb));
                var ctl = nb.f.First(x => !x.ai).conn;
                if (nb.f.Any(x => x.ai)) ctl.Send(2043, string.Join("~", nb.f.Where(x => x.ai).Select(x => "1|" + x.suid)));
                ToAll(nb, 2015, "20000|100");
                foreach (var x in nb.f.Where(x => x.ai)) ToAll(nb, 2010, x.suid);
                return;
            }
            if (type == 1047) { if (int.TryParse(info, out int pid) && battles.TryGetValue(pid, out var pb)) Props(pb); return; }
            var p = info.Split('|');
            if (p.Length < 2 || !int.TryParse(p[0], out int rid) || !battles.TryGetValue(rid, out var b))
            {
                if (type == 1016 && battles.Values.FirstOrDefault(x => x.f.Any(f => f.suid == p[0] && !f.ai)) is Battle lb) Fail(lb);
                else if (type == 1046) c.Send(2054, "");
                return;
            }
            var me = b.f.FirstOrDefault(x => x.suid == p[1]);
            if (me == null) return;
            string rest = string.Join("|", p.Skip(2));
            switch (type)
            {
                case 1014:
                    me.ready = true;
                    ToAll(b, 2010, me.suid, me);
                    if (b.f.All(x => x.ready) && b.stage == 0) { b.stage = 1; ToAll(b, 2045, "1,0"); ToAll(b, 2011, "0"); }
                    break;
                case 1020:
                    int.TryParse(p.Length > 2 ? p[2] : "0", out me.progress);
                    ToAll(b, 2016, me.suid + "|" + me.progress);
                    if (b.f.Where(x => !x.ai).All(x => x.progress >= 100) && b.stage == 1) { b.stage = 2; foreach (var x in b.f.Where(x => x.ai)) ToAll(b, 2016, x.suid + "|100"); ToAll(b, 2017, "0"); }
                    break;
                case 1006:
                    me.loaded = true;
                    if (b.f.Where(x => !x.ai).All(x => x.loaded) && b.stage == 2) { b.stage = 3; ToAll(b, 2005, "0|180"); }
                    break;
                case 1003: ToAll(b, 2001, me.suid + "|" + rest, me); break;
                case 1004: ToAll(b, 2003, me.suid + "|" + p.ElementAtOrDefault(2) + "|12"); break;
                case 1005: ToAll(b, 2002, me.suid + "|" + p.ElementAtOrDefault(2) + "|12"); break;
                case 1027: ToAll(b, 2030, me.suid + "|" + rest); break;
                case 1042: ToAll(b, 2042, me.suid + "|" + rest, me); break;
                case 1041: ToAll(b, 2041, me.suid + "|" + rest, me); break;
                case 1040:
                    if (p.Length >= 6) { int.TryParse(p[2], out me.maxHp); int.TryParse(p[3], out me.hp); ToAll(b, 2006, me.suid + "|" + me.hp + "|" + p[5], me); }
                    break;
                case 1007:
                {
                    // roomId|target|hurt|attacker|type
                    // HP is known from the top's 1040 (sent at launch); death is the server's call.
                    if (me.dead || me.maxHp == 0 || p.Length < 4 || !int.TryParse(p[2], out int hurt)) return;
                    var by = b.f.FirstOrDefault(x => x.suid == p[3]);
                    // hurt is the HP change the game computed (negative for damage), added as the game adds it
                    me.hp = Math.Max(0, Math.Min(me.maxHp, me.hp + hurt));
                    me.bear += Math.Max(0, -hurt);
                    if (by != null && by != me) by.make += Math.Max(0, -hurt);
                    ToAll(b, 2006, me.suid + "|" + me.hp);
                    if (me.hp > 0) return;
                    me.dead = true;
                    me.state = 1;
                    if (by != null && by != me) by.kills++;
                    ToAll(b, 2052, (by ?? me).suid + "|" + me.suid);
                    End(b, false);
                    break;
                }
                case 1038:
                    if (p.Length > 2 && int.TryParse(p[2], out int seat)) { b.propSeats.Remove(seat); me.props++; ToAll(b, 2055, rest, me); }
                    break;
                case 1037: End(b, true); break;
                case 1012:
                    me.dead = true;
                    me.state = 2;
                    ToAll(b, 2008, me.suid, me);
                    End(b, false);
                    break;
                case 1016: Fail(b); break;
                case 1046: c.Send(2054, ""); break;
                case 1045: c.Send(2053, ""); break;
            }
        }

        // Up to three items at free spots (2038 "spot|itemId~...").
        void Props(Battle b)
        {
            var free = Enumerable.Range(0, 4).Where(s => !b.propSeats.Contains(s)).Take(3).ToList();
            if (free.Count == 0 || !b.started) return;
            free.ForEach(s => b.propSeats.Add(s));
            ToAll(b, 2038, string.Join("~", free.Select(s => s + "|" + rnd.Next(4))));
        }

        void Fail(Battle b)
        {
            if (b.started) return;
            battles.Remove(b.id);
            ToAll(b, 2014, "");
            foreach (var f in b.f.Where(x => !x.ai)) SetState(f.suid, 1);
        }

        static int Camp(Battle b, Fighter f) => b.type == 1 ? f.seat % 2 : f.seat;

        // The battle is over when one camp is left (or the time ran out): 2027 results, then 2040 details; the accounts keep the rewards.
        void End(Battle b, bool timeUp)
        {
            var alive = b.f.Where(x => !x.dead).GroupBy(x => Camp(b, x)).ToList();
            if (b.stage == 4 || (!timeUp && alive.Count > 1)) return;
            b.stage = 4;
            var best = alive.OrderByDescending(g => g.Sum(x => x.hp * 100 / Math.Max(1, x.maxHp))).ToList();
            bool draw = best.Count == 0 || (best.Count > 1 && best[0].Sum(x => x.hp * 100 / Math.Max(1, x.maxHp)) == best[1].Sum(x => x.hp * 100 / Math.Max(1, x.maxHp)));
            int winCamp = draw ? -1 : best[0].Key;
            var mvp = b.f.OrderByDescending(x => x.kills).ThenByDescending(x => x.make).First();
            var rows = new List<string>();
            foreach (var f in b.f)
            {
                int res = draw ? 2 : Camp(b, f) == winCamp ? 1 : 0;
                int gold = res == 1 ? 100 : 50, exp = res == 1 ? 20 : 10, score = res == 1 ? 10 : res == 0 ? -5 : 0;
                rows.Add(string.Join(",", f.suid, gold, exp, score, f.kills, f.state, f.kills * 2 + res + 1, mvp.suid, res));
                if (f.ai || !accounts.TryGetValue(f.suid, out var a)) continue;
                a.wealth += gold;
                a.experience += exp;
                a.countgame++;
                a.countkill += f.kills;
                if (res == 1) a.win++;
                a.arenaintegral = Math.Max(0, a.arenaintegral + score);
                a.surplusintegral += score;
                if (a.surplusintegral >= a.arenaintegralMax && a.grading < 24) { a.surplusintegral -= a.arenaintegralMax; a.grading++; }
                else if (a.surplusintegral < 0 && a.grading > 0) { a.surplusintegral += a.arenaintegralMax; a.grading--; }
                a.surplusintegral = Math.Max(0, Math.Min(a.arenaintegralMax, a.surplusintegral));
                SetState(f.suid, 1);
            }
            ToAll(b, 2027, string.Join("~", rows));
            ToAll(b, 2040, string.Join("~", b.f.Select(f => f.suid + "|" + f.make + "|" + f.bear + "|" + f.props)));
            battles.Remove(b.id);
        }

        void BattleGone(Conn c)
        {
            battleConns.Remove(c);
            if (!battles.TryGetValue(c.RoomId, out var b)) return;
            var me = b.f.FirstOrDefault(x => x.conn == c);
            if (me == null) return;
            me.conn = null;
            if (!b.started) { Fail(b); return; }
            me.dead = true;
            me.state = 2;
            ToAll(b, 2008, me.suid);
            End(b, false);
        }
    }
}
