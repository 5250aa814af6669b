/*
 * Callback signatures for a WebSocket: open, text, binary data, close with a ushort code and text,
 * error with an exception, and incomplete frame.
 */
using System;
using BestHTTP.WebSocket.Frames;

namespace BestHTTP.WebSocket
{
	public delegate void OnWebSocketOpenDelegate(WebSocket webSocket);

	public delegate void OnWebSocketMessageDelegate(WebSocket webSocket, string message);

	public delegate void OnWebSocketBinaryDelegate(WebSocket webSocket, byte[] data);

	public delegate void OnWebSocketClosedDelegate(WebSocket webSocket, ushort code, string message);

	public delegate void OnWebSocketErrorDelegate(WebSocket webSocket, Exception ex);

	public delegate void OnWebSocketIncompleteFrameDelegate(WebSocket webSocket, WebSocketFrameReader frame);
}
