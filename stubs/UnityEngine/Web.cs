// Part of the stand-in engine for Unity: WWW, WWWForm and Ping, doing real requests.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<(string name, string value)> fields = new List<(string, string)>();
        internal readonly List<(string name, byte[] data, string fileName, string mimeType)> files = new List<(string, byte[], string, string)>();
        public void AddField(string fieldName, string value) => fields.Add((fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public void AddBinaryData(string fieldName, byte[] contents, string fileName = null, string mimeType = null) =>
            files.Add((fieldName, contents ?? new byte[0], fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
        internal HttpContent Content()
        {
            if (files.Count == 0) return new FormUrlEncodedContent(fields.ConvertAll(f => new KeyValuePair<string, string>(f.name, f.value)));
            var m = new MultipartFormDataContent();
            foreach (var f in fields) m.Add(new StringContent(f.value), f.name);
            foreach (var f in files) { var c = new ByteArrayContent(f.data); c.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.mimeType); m.Add(c, f.name, f.fileName); }
            return m;
        }
    }

    // A GET (or, with a form, a POST) that runs in the background; a coroutine that yields it resumes when it is done.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        byte[] data = new byte[0];
        Texture2D tex;
        public string url { get; }
        public string error { get; private set; }
        public bool isDone => done;
        public override bool keepWaiting => !done;
        public byte[] bytes => data;
        public string text => System.Text.Encoding.UTF8.GetString(data);
        /// <summary>
        /// Reads the image once and returns that same texture on every later read, unlike Unity,
        /// whose texture property makes a new Texture2D on each call.
        /// </summary>
        public Texture2D texture { get { if (tex == null) { tex = new Texture2D(2, 2); tex.LoadImage(data); } return tex; } }

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            Interlocked.Increment(ref inFlight);
            Task.Run(async () =>
            {
                try
                {
                    // a file URL as the Windows editor reads it: '\' separates folders too
                    if (url.StartsWith("file://")) data = await System.IO.File.ReadAllBytesAsync(Uri.UnescapeDataString(url.Substring(7)).Replace('\\', '/'), cancel.Token);
                    else
                    {
                        using var res = form == null ? await client.GetAsync(url, cancel.Token) : await client.PostAsync(url, form.Content(), cancel.Token);
                        data = await res.Content.ReadAsByteArrayAsync(cancel.Token);
                        if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
                    }
                }
                catch (Exception e) { error = e is OperationCanceledException ? "Aborted" : e.Message; }
                done = true;
                Interlocked.Decrement(ref inFlight);
            });
        }
        public void Dispose() => cancel.Cancel();
        // Requests under way (the host keeps the game's clock to real time meanwhile).
        internal static int inFlight;
    }

    public sealed class Ping
    {
        volatile bool done;
        public string ip { get; }
        public int time { get; private set; } = -1;
        public bool isDone => done;
        public Ping(string address)
        {
            ip = address;
            Task.Run(async () =>
            {
                try
                {
                    using var p = new System.Net.NetworkInformation.Ping();
                    var r = await p.SendPingAsync(address, 2000);
                    if (r.Status == System.Net.NetworkInformation.IPStatus.Success) time = (int)r.RoundtripTime;
                }
                catch (Exception) { }
                done = true;
            });
        }
        /// <summary>
        /// Does nothing in this stub, unlike Unity, where it destroys the ping.
        /// </summary>
        public void DestroyPing() { }
    }
}

namespace UnityEngine.Networking
{
    // The game imports this namespace but calls nothing in it.
    public class UnityWebRequest { }
}
