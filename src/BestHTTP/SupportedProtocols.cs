/*
 * Two internal protocol kinds, with HTTP as zero.
 */
namespace BestHTTP
{
	internal enum SupportedProtocols
	{
		HTTP,
		WebSocket
	}
}
