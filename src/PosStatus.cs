/// <summary>
/// Two vertical positions; UP is fixed at 1, so Down is 2.
/// </summary>
public enum PosStatus
{
	UP = 1,
	Down
}
