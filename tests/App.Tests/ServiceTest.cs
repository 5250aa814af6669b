using System.Net;
using System.Net.Sockets;
using ContentService;

/// <summary>
/// A test that needs the content service: one replacement server for the whole run, with its
/// favourites, history and recorded requests reset for each test, and the device pointing at it.
/// </summary>
public abstract class ServiceTest : AppTest
{
    static bool started;

    protected ServiceTest()
    {
        if (!started)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            ContentServer.Start(port, ContentServer.DefaultDataFile);
            started = true;
        }
        ContentServer.Reset();
        Device.serverUrl = ContentServer.BaseUrl;
        Device.imageUrl = ContentServer.BaseUrl;
    }
}
