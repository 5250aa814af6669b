// Stand-in for the Unity engine's WWW and WWWForm: real requests over HttpClient (file:// read from disk),
// sent to the address that the host map (Engine.hosts) gives, polled by coroutines on the main loop.
// Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Http
    {
        public static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public byte[] data { get { return Encoding.UTF8.GetBytes(new FormUrlEncodedContent(fields).ReadAsStringAsync().Result); } }
        internal HttpContent Content() { return new FormUrlEncodedContent(fields); }
    }

    public class WWW : IDisposable
    {
        readonly Task task;
        byte[] body;
        string failure;

        public WWW(string url) : this(url, (WWWForm)null) { }
        public WWW(string url, WWWForm form)
        {
            this.url = url;
            task = Task.Run(() => Fetch(form));
        }

        async Task Fetch(WWWForm form)
        {
            try
            {
                Uri uri = new Uri(Engine.Resolve(url));
                if (uri.IsFile)
                {
                    // As in Unity, what follows "file://" is the path, so "file:///" + "/abs/path" reads it too.
                    body = File.ReadAllBytes(url.StartsWith("file://") ? Uri.UnescapeDataString(url.Substring(7)) : uri.LocalPath);
                    return;
                }
                HttpResponseMessage response = form == null
                    ? await Http.client.GetAsync(uri)
                    : await Http.client.PostAsync(uri, form.Content());
                byte[] data = await response.Content.ReadAsByteArrayAsync();
                if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                body = data;
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return task.IsCompleted; } }
        /// <summary>
        /// Only 0 or 1 is reported here, unlike Unity, which reports fractional download progress
        /// while the request runs.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { return isDone ? failure : null; } }
        public byte[] bytes { get { return isDone && body != null ? body : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                t.name = url;
                return t;
            }
        }
        /// <summary>
        /// Nothing is aborted or freed here, unlike Unity, whose Dispose aborts a download still
        /// under way.
        /// </summary>
        public void Dispose() { }
        /// <summary>
        /// These are plain percent-escaping here, unlike Unity's WWW, which writes a space as '+'
        /// when escaping and turns '+' back into a space when unescaping.
        /// </summary>
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s); }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
    }
}
