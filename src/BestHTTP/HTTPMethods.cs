/*
 * HTTP verbs numbered 0 to 5, with Get as the default.
 */
namespace BestHTTP
{
	public enum HTTPMethods
	{
		Get,
		Head,
		Post,
		Put,
		Delete,
		Patch
	}
}
