/// <summary>
/// Eight key codes numbered 0 to 7 in declared order.
/// </summary>
public enum PicoKeyCode
{
	SUBMIT,
	CANCEL,
	RECENTER,
	UP,
	DOWN,
	LEFT,
	RIGHT,
	LOCKSCREEN
}
