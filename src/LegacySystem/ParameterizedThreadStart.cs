/*
 * Thread entry signature taking one object argument.
 */
namespace LegacySystem
{
	public delegate void ParameterizedThreadStart(object target);
}
