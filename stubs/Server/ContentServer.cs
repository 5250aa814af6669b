// Replacement for the app's content web service (the real service can't be had here), not the
// service's own code. It answers the app's POST form calls on 127.0.0.1 with replies computed from
// a data file (Catalog), serves small generated PNGs at GET /images/..., the bytes of the videos and the
// app update it hands out (as many as the data file says; nothing reads what they hold), and records
// every request so that a test can read what it received.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace ContentService
{
    /// <summary>
    /// One request as the server received it. Method is the path without its leading "/", e.g.
    /// "getCategoryMedia", or "images/m1.png" for a picture.
    /// </summary>
    public class ServerRequest
    {
        public string Method;
        public Dictionary<string, string> Fields;

        public string Field(string name)
        {
            string value;
            return Fields.TryGetValue(name, out value) ? value : null;
        }
    }

    public static class ContentServer
    {
        public const int DefaultPort = 5080;

        static readonly object sync = new object();
        static readonly List<ServerRequest> requests = new List<ServerRequest>();
        static HttpListener listener;
        static Catalog catalog;
        static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        /// <summary>"http://127.0.0.1:PORT/", the base address the app's NetConstant.baseURL should hold.</summary>
        public static string BaseUrl;
        public static int Port;
        /// <summary>When set, each request is written to standard output (the program sets it).</summary>
        public static bool LogRequests;

        /// <summary>data.json beside the program (it is copied to the output folder).</summary>
        public static string DefaultDataFile {
            get { return Path.Combine(AppContext.BaseDirectory, "data.json"); }
        }

        public static void Start(int port, string dataFile)
        {
            Stop();
            lock (sync) {
                Port = port;
                BaseUrl = "http://127.0.0.1:" + port + "/";
                catalog = new Catalog(dataFile, BaseUrl);
                requests.Clear();
                listener = new HttpListener();
                listener.Prefixes.Add(BaseUrl);
                listener.Start();
                listener.BeginGetContext(OnContext, listener);
            }
        }

        public static void Stop()
        {
            lock (sync) {
                if (listener != null) {
                    listener.Close();
                    listener = null;
                }
            }
        }

        /// <summary>A copy of the requests received since Start or Reset, oldest first.</summary>
        public static List<ServerRequest> Requests {
            get {
                lock (sync) {
                    return new List<ServerRequest>(requests);
                }
            }
        }

        /// <summary>The requests received for one method name, oldest first.</summary>
        public static List<ServerRequest> RequestsTo(string method)
        {
            List<ServerRequest> list = new List<ServerRequest>();
            lock (sync) {
                foreach (ServerRequest r in requests) {
                    if (r.Method == method)
                        list.Add(r);
                }
            }
            return list;
        }

        /// <summary>Forgets the recorded requests and puts favourites and history back as the data file has them.</summary>
        public static void Reset()
        {
            lock (sync) {
                requests.Clear();
                if (catalog != null)
                    catalog.ResetUsers();
            }
        }

        // The next context is asked for only after this one is answered, so requests are handled
        // one at a time on HttpListener's own callback.
        static void OnContext(IAsyncResult result)
        {
            HttpListener source = (HttpListener)result.AsyncState;
            HttpListenerContext context;
            try {
                context = source.EndGetContext(result);
            } catch (Exception) {
                return; // stopped
            }
            try {
                Answer(context);
            } catch (Exception e) {
                Console.WriteLine("ContentServer: " + e);
            }
            try {
                if (source.IsListening)
                    source.BeginGetContext(OnContext, source);
            } catch (Exception) {
            }
        }

        static void Answer(HttpListenerContext context)
        {
            HttpListenerRequest req = context.Request;
            string method = req.Url.AbsolutePath.TrimStart('/');
            Dictionary<string, string> fields = ReadFields(req);
            ServerRequest record = new ServerRequest();
            record.Method = method;
            record.Fields = fields;

            int status = 200;
            string contentType = "application/json; charset=utf-8";
            byte[] body;
            long fileSize = -1;
            lock (sync) {
                requests.Add(record);
                if (LogRequests)
                    Console.WriteLine(req.HttpMethod + " " + method + " " + FormatFields(fields));
                if (method.StartsWith("images/") && method.EndsWith(".png")) {
                    contentType = "image/png";
                    body = Png.Make(method.Substring("images/".Length));
                } else if ((fileSize = catalog.FileSize(method)) >= 0) {
                    body = null;
                } else {
                    JsonObject reply = null;
                    try {
                        reply = catalog.Handle(method, fields);
                    } catch (Exception e) {
                        Console.WriteLine("ContentServer: " + method + ": " + e);
                        status = 500;
                        reply = Catalog.Error(500, e.Message);
                    }
                    if (reply == null) {
                        status = 404;
                        reply = Catalog.Error(404, "no such method: " + method);
                    }
                    body = Encoding.UTF8.GetBytes(reply.ToJsonString(jsonOptions));
                }
            }
            if (fileSize >= 0) {
                // Sent on another thread, so that a slow download holds up no other request.
                Task.Run(() => SendFile(context, fileSize));
                return;
            }
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.OutputStream.Close();
        }

        /// <summary>A file of the given size, from the start of a "bytes=N-" range when one is asked.</summary>
        static void SendFile(HttpListenerContext context, long size)
        {
            long from;
            string range = context.Request.Headers["Range"];
            if (range == null || !range.StartsWith("bytes=") || !range.EndsWith("-") || !long.TryParse(range.Substring(6, range.Length - 7), out from) || from >= size)
                from = 0;
            if (from > 0) {
                context.Response.StatusCode = 206;
                context.Response.AddHeader("Content-Range", "bytes " + from + "-" + (size - 1) + "/" + size);
            }
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = size - from;
            byte[] chunk = new byte[65536];
            try {
                for (long left = size - from; left > 0; left -= chunk.Length)
                    context.Response.OutputStream.Write(chunk, 0, (int)Math.Min(left, chunk.Length));
                context.Response.OutputStream.Close();
            } catch (Exception) {
                // the client stopped the download
            }
        }

        /// <summary>The form fields of an x-www-form-urlencoded body, and of the query string if any.</summary>
        static Dictionary<string, string> ReadFields(HttpListenerRequest req)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            AddFields(fields, req.Url.Query.TrimStart('?'));
            if (req.HasEntityBody) {
                using (StreamReader reader = new StreamReader(req.InputStream, Encoding.UTF8)) {
                    AddFields(fields, reader.ReadToEnd());
                }
            }
            return fields;
        }

        static void AddFields(Dictionary<string, string> fields, string text)
        {
            foreach (string pair in text.Split('&')) {
                if (pair.Length == 0)
                    continue;
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                string value = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
                fields[key] = value;
            }
        }

        static string FormatFields(Dictionary<string, string> fields)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> f in fields) {
                if (sb.Length > 0)
                    sb.Append('&');
                sb.Append(f.Key).Append('=').Append(f.Value);
            }
            return sb.ToString();
        }
    }
}
