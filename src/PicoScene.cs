/// <summary>
/// Six scene kinds, numbered 0 (Launcher) through 5 (Player360) in declaration order.
/// </summary>
public enum PicoScene
{
	Launcher,
	Movie,
	Settings,
	Player,
	Game,
	Player360
}
