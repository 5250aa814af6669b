/*
 * Given a request, its response and the target Uri, returns a bool.
 */
namespace BestHTTP
{
	public delegate bool OnBeforeRedirectionDelegate(HTTPRequest originalRequest, HTTPResponse response, System.Uri redirectUri);
}
