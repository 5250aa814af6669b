/// <summary>
/// Screen and button identifiers counting up from 15, so Camerea is 26 and OtherButton 27, the same
/// value as Always.
/// </summary>
public enum ScreenType
{
	VideoHomeScreen = 15,
	VideoLiveListScreen,
	VideoUpDetailScreen,
	VideoLocalScreen,
	VideoFavoriteScreen,
	VideoHistoryScreen,
	VideoDownloadScreen,
	VideoDownDetailScreen,
	VideoDetailDLScreen,
	OnLineRefresh,
	LocalRefresh,
	Camerea,
	OtherButton,
	Always = 27
}
