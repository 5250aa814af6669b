/// <summary>
/// UI element states, from UNKNOWN as the zero default up to HIDDEN at 5.
/// </summary>
public enum VelbebexElementState
{
	UNKNOWN,
	ACTIVE,
	HIGHLIGHTED,
	PRESSED,
	DISABLED,
	HIDDEN
}
