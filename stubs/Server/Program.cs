// Replacement for the app's content web service, not the service's own code: the program that
// runs it. Port from --port N, else the SERVER_PORT environment variable, else 5080; data from
// --data FILE, else data.json beside the program. --flyscreen DIR also starts the screen-cast PC's
// stand-in on the next port, listing the videos of DIR. It runs until Ctrl+C.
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
            string pcFolder = null;
            for (int i = 0; i + 1 < args.Length; i++) {
                if (args[i] == "--port")
                    port = int.Parse(args[i + 1]);
                else if (args[i] == "--data")
                    dataFile = args[i + 1];
                else if (args[i] == "--flyscreen")
                    pcFolder = args[i + 1];
            }

            ContentServer.LogRequests = true;
            ContentServer.Start(port, dataFile);
            Console.WriteLine("Content server at " + ContentServer.BaseUrl + " with " + dataFile);
            if (pcFolder != null) {
                FlyScreenPc.Start(port + 1, pcFolder);
                Console.WriteLine("Screen-cast PC at " + FlyScreenPc.Url + " with " + pcFolder);
            }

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
