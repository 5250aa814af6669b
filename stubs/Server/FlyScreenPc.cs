// Stand-in for the PC program that screen-casts ("fly screen") its videos to the headset, not that
// program's code: GET /list answers with the video files of a folder as [{ video, posterpath, videopath }]
// (paths relative to the PC's address; an image of the same name beside a video is its poster), and
// GET /<file> serves a file of the folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;

namespace ContentService
{
    public static class FlyScreenPc
    {
        static HttpListener listener;
        static string folder;

        /// <summary>"http://127.0.0.1:PORT", the address the headset connects to (without a final "/").</summary>
        public static string Url;

        public static void Start(int port, string videoFolder)
        {
            Stop();
            folder = videoFolder;
            Url = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            listener.BeginGetContext(OnContext, listener);
        }

        public static void Stop()
        {
            if (listener != null) {
                listener.Close();
                listener = null;
            }
        }

        static void OnContext(IAsyncResult result)
        {
            HttpListener source = (HttpListener)result.AsyncState;
            HttpListenerContext context;
            try {
                context = source.EndGetContext(result);
                source.BeginGetContext(OnContext, source);
            } catch (Exception) {
                return; // stopped
            }
            string path = WebUtility.UrlDecode(context.Request.Url.AbsolutePath.TrimStart('/'));
            byte[] body = null;
            if (path == "list") {
                body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(List()));
            } else if (path != "" && File.Exists(Path.Combine(folder, Path.GetFileName(path)))) {
                body = File.ReadAllBytes(Path.Combine(folder, Path.GetFileName(path)));
            } else {
                context.Response.StatusCode = 404;
                body = new byte[0];
            }
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.OutputStream.Close();
        }

        static List<Dictionary<string, string>> List()
        {
            List<Dictionary<string, string>> list = new List<Dictionary<string, string>>();
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files) {
                string ext = Path.GetExtension(f).ToLowerInvariant();
                if (ext == ".png" || ext == ".jpg")
                    continue;
                string poster = Path.ChangeExtension(f, ".png");
                Dictionary<string, string> video = new Dictionary<string, string>();
                video["video"] = Path.GetFileNameWithoutExtension(f);
                video["posterpath"] = File.Exists(poster) ? Path.GetFileName(poster) : "";
                video["videopath"] = Path.GetFileName(f);
                list.Add(video);
            }
            return list;
        }
    }
}
