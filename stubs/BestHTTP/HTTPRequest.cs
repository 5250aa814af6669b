// Stand-in for the BestHTTP library's request (BestHTTP.HTTPRequest, HTTPRequestStates): a real request
// over the engine's shared HttpClient, sent to the address that the engine's host map gives, with the
// finished callback delivered on the main loop. Written from how the project calls it; not BestHTTP's
// code.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public enum HTTPRequestStates
    {
        Initial,
        Processing,
        Finished,
        Error,
        Aborted,
        ConnectionTimedOut,
        TimedOut
    }

    public class HTTPRequest
    {
        // Requests in flight, and the engine run they belong to; a reset drops them all.
        static readonly List<HTTPRequest> running = new List<HTTPRequest>();
        static int run;

        readonly Uri uri;
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        readonly OnRequestFinishedDelegate callback;
        CancellationTokenSource cancel;
        bool done;

        public HTTPMethods MethodType { get; set; }
        public object Tag { get; set; }
        public TimeSpan Timeout { get; set; }
        public TimeSpan ConnectTimeout { get; set; }
        public bool DisableCache { get; set; }
        public HTTPRequestStates State { get; private set; }
        public Exception Exception { get; private set; }

        static HTTPRequest() { Engine.Resetting += DropAll; }

        public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback) : this(uri, HTTPMethods.Get, callback) { }

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            this.uri = uri;
            MethodType = methodType;
            this.callback = callback;
            Timeout = TimeSpan.FromSeconds(60);
            ConnectTimeout = TimeSpan.FromSeconds(20);
        }

        /// <summary>A form field, sent url-encoded in the body of a POST (or any method but GET and HEAD).</summary>
        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void Send()
        {
            if (State == HTTPRequestStates.Processing) return;
            State = HTTPRequestStates.Processing;
            Exception = null;
            done = false;
            cancel = new CancellationTokenSource();
            lock (running) running.Add(this);
            int myRun = run;
            HttpRequestMessage message;
            try
            {
                message = new HttpRequestMessage(new HttpMethod(MethodType.ToString().ToUpperInvariant()), Engine.Resolve(uri.AbsoluteUri));
                if (fields.Count > 0 && MethodType != HTTPMethods.Get && MethodType != HTTPMethods.Head)
                    message.Content = new FormUrlEncodedContent(fields);
            }
            catch (Exception e)
            {
                Finish(myRun, HTTPRequestStates.Error, null, e);
                return;
            }
            CancellationTokenSource token = cancel;
            token.CancelAfter(Timeout);
            Task.Run(() => Fetch(message, token, myRun));
        }

        async Task Fetch(HttpRequestMessage message, CancellationTokenSource token, int myRun)
        {
            try
            {
                using (HttpResponseMessage reply = await Http.client.SendAsync(message, token.Token))
                {
                    byte[] data = await reply.Content.ReadAsByteArrayAsync(token.Token);
                    Finish(myRun, HTTPRequestStates.Finished, new HTTPResponse((int)reply.StatusCode, reply.ReasonPhrase, data), null);
                }
            }
            catch (OperationCanceledException e)
            {
                // Our own timer, or the shared client's own timeout: both mean the request took too long.
                Finish(myRun, HTTPRequestStates.TimedOut, null, e);
            }
            catch (Exception e)
            {
                SocketException socket = e.InnerException as SocketException;
                bool connectTimedOut = socket != null && socket.SocketErrorCode == SocketError.TimedOut;
                Finish(myRun, connectTimedOut ? HTTPRequestStates.ConnectionTimedOut : HTTPRequestStates.Error, null, e);
            }
            finally
            {
                message.Dispose();
            }
        }

        /// <summary>Stops the request; its callback still comes, on the next frame, with no response.</summary>
        public void Abort()
        {
            if (State != HTTPRequestStates.Processing) return;
            if (Finish(run, HTTPRequestStates.Aborted, null, null)) State = HTTPRequestStates.Aborted;
            cancel.Cancel();
        }

        // Only the first outcome counts; the callback runs on the main loop, unless the engine was reset.
        bool Finish(int myRun, HTTPRequestStates state, HTTPResponse response, Exception exception)
        {
            lock (running)
            {
                if (done || myRun != run) return false;
                done = true;
                running.Remove(this);
            }
            Engine.Post(() =>
            {
                if (myRun != run) return;
                State = state;
                Exception = exception;
                if (callback != null) callback(this, response);
            });
            return true;
        }

        static void DropAll()
        {
            lock (running)
            {
                run++;
                foreach (HTTPRequest r in running)
                {
                    r.done = true;
                    r.State = HTTPRequestStates.Aborted;
                    r.cancel.Cancel();
                }
                running.Clear();
            }
        }
    }
}
