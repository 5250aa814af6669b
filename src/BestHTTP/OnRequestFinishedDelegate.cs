/*
 * Callback receiving the request and its response when it finishes.
 */
namespace BestHTTP
{
	public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);
}
