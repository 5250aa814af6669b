// Replacement for the app's content web service, not the service's own code: the program that
// runs it. Port from --port N, else the SERVER_PORT environment variable, else 5080; data from
// --data FILE, else data.json beside the program. It runs until Ctrl+C.
using System;
using System.Threading;

namespace ContentService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = ContentServer.DefaultPort;
            string env = Environment.GetEnvironmentVariable("SERVER_PORT");
            if (!string.IsNullOrEmpty(env))
                port = int.Parse(env);
            string dataFile = ContentServer.DefaultDataFile;
            for (int i = 0; i + 1 < args.Length; i++) {
                if (args[i] == "--port")
                    port = int.Parse(args[i + 1]);
                else if (args[i] == "--data")
                    dataFile = args[i + 1];
            }

            ContentServer.LogRequests = true;
            ContentServer.Start(port, dataFile);
            Console.WriteLine("Content server at " + ContentServer.BaseUrl + " with " + dataFile);

            ManualResetEvent done = new ManualResetEvent(false);
            Console.CancelKeyPress += delegate(object sender, ConsoleCancelEventArgs e) {
                e.Cancel = true;
                done.Set();
            };
            done.WaitOne();
            ContentServer.Stop();
        }
    }
}
