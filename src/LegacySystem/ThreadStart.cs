/*
 * Thread entry signature with no arguments.
 */
namespace LegacySystem
{
	public delegate void ThreadStart();
}
