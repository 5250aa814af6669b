/// <summary>
/// Player kinds, with Unknow as the zero default.
/// </summary>
public enum PlayerType
{
	Unknow,
	Player360,
	Player3D,
	Player3603D
}
