/*
 * Takes a socket, a packet and variable arguments; returns nothing.
 */
namespace BestHTTP.SocketIO.Events
{
	public delegate void SocketIOAckCallback(Socket socket, Packet packet, params object[] args);
}
