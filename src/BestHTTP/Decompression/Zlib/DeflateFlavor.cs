/*
 * Three internal flavors, numbered 0 to 2 in declared order.
 */
namespace BestHTTP.Decompression.Zlib
{
	internal enum DeflateFlavor
	{
		Store,
		Fast,
		Slow
	}
}
