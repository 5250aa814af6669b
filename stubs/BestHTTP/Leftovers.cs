// Stand-in for the parts of the BestHTTP library that the decompiled files in src/BestHTTP name but the
// project never uses: Digest authentication, the SocketIO Socket and Packet, and the WebSocket class
// with its frame types. They are placeholders that do nothing. Not BestHTTP's code.
using System;

namespace BestHTTP.Authentication
{
    /// <summary>Digest authentication data for one host.</summary>
    public sealed class Digest
    {
        readonly Uri uri;

        public Digest(Uri uri)
        {
            this.uri = uri;
        }

        /// <summary>Whether this digest covers the uri: here, any uri on the same host.</summary>
        public bool IsUriProtected(Uri uri)
        {
            return string.Equals(uri.Host, this.uri.Host, StringComparison.OrdinalIgnoreCase);
        }
    }
}

namespace BestHTTP.SocketIO
{
    public sealed class Socket
    {
    }

    public sealed class Packet
    {
    }
}

namespace BestHTTP.WebSocket
{
    public sealed class WebSocket
    {
    }
}

namespace BestHTTP.WebSocket.Frames
{
    public enum WebSocketFrameTypes
    {
    }

    public sealed class WebSocketFrameReader
    {
    }
}
