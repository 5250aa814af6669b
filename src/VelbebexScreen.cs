/// <summary>
/// Screen identifiers: HomeScreen through GamesScreen are 8 to 13, then PlayerScreen is 4 and
/// PanoramaPlayerScreen 5.
/// </summary>
public enum VelbebexScreen
{
	HomeScreen = 8,
	MovieChooserScreen,
	MovieDetailScreen,
	ProfileScreen,
	SettingsScreen,
	GamesScreen,
	PlayerScreen = 4,
	PanoramaPlayerScreen
}
