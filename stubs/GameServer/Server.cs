// Stand-in for the game's servers (not the real ones): the HTTP game server (JalleNix-Game and
// JalleNix-Gyro bases), the online (lobby) server and the battle server, on 127.0.0.1 only, with
// all state in memory. It answers what the game's own code sends, in the shapes its callbacks read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LitJson;

namespace GameServer
{
    public partial class Server
    {
        public int HttpPort, OnlinePort, BattlePort;
        readonly object sync = new object();
        readonly List<TcpListener> listeners = new List<TcpListener>();
        volatile bool running;

        /// <summary>Starts the three servers; a port of 0 takes a free one (the chosen ports are in the fields).</summary>
        public void Start(int httpPort = 8089, int onlinePort = 8090, int battlePort = 8091)
        {
            running = true;
            HttpPort = Listen(httpPort, HandleHttp);
            OnlinePort = Listen(onlinePort, s => Lines(s, OnlineLine, OnlineGone));
            BattlePort = Listen(battlePort, s => Lines(s, BattleLine, BattleGone));
        }

        public void Stop()
        {
            running = false;
            foreach (var l in listeners) l.Stop();
            lock (sync) foreach (var c in AllConns()) c.Close();
        }

        int Listen(int port, Action<Socket> handle)
        {
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            listeners.Add(l);
            new Thread(() =>
            {
                while (running)
                {
                    Socket s;
                    try { s = l.AcceptSocket(); } catch { return; }
                    new Thread(() => { try { handle(s); } catch { } }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)l.LocalEndpoint).Port;
        }

        // A socket connection: lines in, {"code","type","info"} objects out (no separator, as the clients split on '}').
        public class Conn
        {
            public Socket S;
            public string Suid = "";
            public int RoomId = -1;
            public void Send(int type, string info, int code = 0)
            {
                var b = Encoding.UTF8.GetBytes(JsonMapper.ToJson(new Dictionary<string, object> { { "code", code }, { "type", type }, { "info", info } }));
                try { lock (this) S.Send(b); } catch { }
            }
            public void Close() { try { S.Close(); } catch { } }
        }

        void Lines(Socket s, Action<Conn, string> line, Action<Conn> gone)
        {
            var c = new Conn { S = s };
            var buf = new byte[4096];
            var text = new StringBuilder();
            int n;
            try
            {
                while ((n = s.Receive(buf)) > 0)
                {
                    text.Append(Encoding.UTF8.GetString(buf, 0, n));
                    string all = text.ToString();
                    int end;
                    while ((end = all.IndexOf("\r\n", StringComparison.Ordinal)) >= 0)
                    {
                        string one = all.Substring(0, end);
                        all = all.Substring(end + 2);
                        if (one.Length > 0) lock (sync) line(c, one);
                    }
                    text.Clear().Append(all);
                }
            }
            catch { }
            lock (sync) gone(c);
            c.Close();
        }

        // HTTP/1.1, one request a connection: GET NAME.do?config=JSON, or the avatar form POST.
        void HandleHttp(Socket s)
        {
            using (var ns = new NetworkStream(s, true))
            {
                var head = new List<byte>();
                while (!(head.Count >= 4 && head[head.Count - 4] == 13 && head[head.Count - 3] == 10 && head[head.Count - 2] == 13 && head[head.Count - 1] == 10))
                {
                    int b = ns.ReadByte();
                    if (b < 0) return;
                    head.Add((byte)b);
                }
                string[] lines = Encoding.UTF8.GetString(head.ToArray()).Split("\r\n");
                string target = lines[0].Split(' ')[1];
                int length = 0;
                string type = "";
                foreach (var h in lines)
                {
                    int i = h.IndexOf(':');
                    if (i < 0) continue;
                    string k = h.Substring(0, i).Trim().ToLowerInvariant(), v = h.Substring(i + 1).Trim();
                    if (k == "content-length") length = int.Parse(v);
                    if (k == "content-type") type = v;
                }
                var body = new byte[length];
                for (int got = 0; got < length;)
                {
                    int r = ns.Read(body, got, length - got);
                    if (r <= 0) break;
                    got += r;
                }
                byte[] answer;
                string mime = "application/json; charset=utf-8";
                int q = target.IndexOf('?');
                string path = q < 0 ? target : target.Substring(0, q);
                string name = path.Substring(path.LastIndexOfAny(new[] { '/', '!' }) + 1).Replace(".do", "");
                if (path.StartsWith("/img/"))
                {
                    lock (sync) images.TryGetValue(name.Replace(".png", ""), out answer);
                    answer ??= new byte[0];
                    mime = "image/png";
                }
                else
                {
                    JsonData req;
                    if (lines[0].StartsWith("POST")) req = Form(type, body);
                    else
                    {
                        string query = q < 0 ? "" : target.Substring(q + 1);
                        int eq = query.IndexOf('=');
                        string json = Uri.UnescapeDataString(eq < 0 ? "" : query.Substring(eq + 1));
                        req = json.Length > 0 ? JsonMapper.ToObject(json) : new JsonData();
                    }
                    string text;
                    lock (sync) text = Answer(name, req);
                    answer = Encoding.UTF8.GetBytes(text);
                }
                var hdr = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: " + mime + "\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n");
                ns.Write(hdr, 0, hdr.Length);
                ns.Write(answer, 0, answer.Length);
            }
        }

        // The upload form: multipart/form-data (or url-encoded); binary fields keep their bytes in Latin-1 strings.
        static JsonData Form(string type, byte[] body)
        {
            var jd = new JsonData();
            string raw = Encoding.Latin1.GetString(body);
            int bi = type.IndexOf("boundary=");
            if (bi < 0)
            {
                foreach (var kv in raw.Split('&'))
                {
                    var p = kv.Split('=');
                    if (p.Length == 2) jd[Uri.UnescapeDataString(p[0])] = Uri.UnescapeDataString(p[1].Replace('+', ' '));
                }
                return jd;
            }
            string boundary = "--" + type.Substring(bi + 9).Trim('"');
            foreach (var part in raw.Split(boundary))
            {
                int sep = part.IndexOf("\r\n\r\n");
                int ni = part.IndexOf(" name=");
                if (sep < 0 || ni < 0 || ni > sep) continue;
                string key = part.Substring(ni + 6).TrimStart('"');
                key = key.Substring(0, key.IndexOfAny(new[] { '"', ';', '\r' }));
                string val = part.Substring(sep + 4);
                if (val.EndsWith("\r\n")) val = val.Substring(0, val.Length - 2);
                jd[key] = val;
            }
            return jd;
        }

        // Ports: the defaults, or "HTTP ONLINE BATTLE" as arguments (0 = a free port).
        static void Main(string[] args)
        {
            var server = new Server();
            if (args.Length == 3) server.Start(int.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]));
            else server.Start();
            Console.WriteLine("Game server stand-in: http 127.0.0.1:" + server.HttpPort + ", online " + server.OnlinePort + ", battle " + server.BattlePort);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
