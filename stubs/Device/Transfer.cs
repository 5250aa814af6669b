// Stand-in for the headset's download service, its file transfer, which the three download APIs of the
// device stand-in share (the download table, the older missions and the update's download tasks). It
// fetches an address over HTTP (through the engine's host map) into a file, in the background and at most
// at the device's network speed, and tells its owner on the main loop what really arrived: bytes so far,
// bytes in all and the speed. Pause stops it; Start goes on from the bytes the file holds (a range request);
// Delete stops it and removes the file. An engine reset stops every transfer. Not the device's code.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Device
{
    public class Transfer
    {
        /// <summary>Android's download states, as the older versions read them.</summary>
        public const int Pending = 1, Running = 2, Paused = 4, Successful = 8, Failed = 16;

        static readonly List<Transfer> live = new List<Transfer>();

        public readonly string url, file;
        public long current, total;
        /// <summary>Bytes a second since the last report.</summary>
        public int speed;
        public int status = Pending;
        readonly Action changed;
        CancellationTokenSource stop;
        Task fetching;

        static Transfer()
        {
            Engine.Resetting += delegate
            {
                foreach (Transfer t in live.ToArray()) t.Cancel();
            };
        }

        /// <summary>changed (which may be null) is called on the main loop after each report.</summary>
        public Transfer(string url, string file, Action changed)
        {
            this.url = url;
            this.file = file;
            this.changed = changed;
        }

        /// <summary>Starts the transfer, or goes on with it, at most bytesPerSecond.</summary>
        public void Start(int bytesPerSecond)
        {
            if (status == Running || status == Successful) return;
            status = Running;
            stop = new CancellationTokenSource();
            live.Add(this);
            CancellationToken token = stop.Token;
            fetching = Task.Run(() => Fetch(token, bytesPerSecond));
        }

        public void Pause()
        {
            if (status != Running) return;
            Cancel();
            status = Paused;
        }

        public void Delete()
        {
            Cancel();
            if (File.Exists(file)) File.Delete(file);
        }

        // Stops the fetch and waits for it, so that no more bytes arrive.
        void Cancel()
        {
            if (stop == null) return;
            stop.Cancel();
            fetching.Wait();
            live.Remove(this);
            stop = null;
        }

        async Task Fetch(CancellationToken token, int bytesPerSecond)
        {
            long offset = 0, got = 0, length = -1;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                if (File.Exists(file)) offset = new FileInfo(file).Length;
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, Engine.Resolve(url));
                if (offset > 0) request.Headers.Range = new RangeHeaderValue(offset, null);
                using (HttpResponseMessage response = await Http.client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, token))
                {
                    response.EnsureSuccessStatusCode();
                    if (response.StatusCode != HttpStatusCode.PartialContent) offset = 0;
                    if (response.Content.Headers.ContentLength.HasValue) length = offset + response.Content.Headers.ContentLength.Value;
                    Report(token, offset, length, 0, 0);
                    using (Stream body = await response.Content.ReadAsStreamAsync(token))
                    using (FileStream output = new FileStream(file, offset > 0 ? FileMode.Append : FileMode.Create))
                    {
                        byte[] buffer = new byte[16384];
                        Stopwatch clock = Stopwatch.StartNew();
                        double reportedAt = 0;
                        long reported = 0;
                        int n;
                        while ((n = await body.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                        {
                            output.Write(buffer, 0, n);
                            got += n;
                            double due = (double)got / bytesPerSecond - clock.Elapsed.TotalSeconds;
                            if (due > 0) await Task.Delay(TimeSpan.FromSeconds(due), token);
                            double now = clock.Elapsed.TotalSeconds;
                            if (now - reportedAt < 0.1) continue;
                            output.Flush();
                            Report(token, offset + got, length, (int)((got - reported) / (now - reportedAt)), 0);
                            reported = got;
                            reportedAt = now;
                        }
                    }
                }
                Report(token, offset + got, length < 0 ? offset + got : length, 0, length < 0 || offset + got == length ? Successful : Failed);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                Console.WriteLine("Transfer " + url + ": " + e.Message);
                Report(token, offset + got, length, 0, Failed);
            }
        }

        // What arrived, applied on the main loop unless the transfer was stopped meanwhile.
        void Report(CancellationToken token, long bytes, long length, int bytesPerSecond, int end)
        {
            Engine.Post(delegate
            {
                if (token.IsCancellationRequested) return;
                current = bytes;
                total = Math.Max(length, 0);
                speed = bytesPerSecond;
                if (end != 0)
                {
                    status = end;
                    Cancel();
                }
                if (changed != null) changed();
            });
        }
    }
}
