/*
 * Two conditions, numbered 0 and 1; DoNothing is the default.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay
	}
}
