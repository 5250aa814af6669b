/// <summary>
/// Integer message identifiers grouped into ranges by explicit values; a member without a value
/// takes the previous value plus one, so MediaPlayerPaused is 6 after MediaPlayerPlaying = 5, and 3
/// and 4 are unused. Inserting a member inside such a run shifts every later member of it;
/// PVR_CODEC_ERROR_66P_SOFT4K is currently 35. Source order is not numeric order: ITunesScanFinish
/// is 4006 yet comes before AlbumScanFinish = 4003. C# accepts duplicate enum values without error,
/// so any new explicit value must be checked against existing ones.
/// </summary>
public enum MsgID
{
	MediaPlayerNotReady,
	MediaPlayerLoad,
	MediaPlayerReady,
	MediaPlayerPlaying = 5,
	MediaPlayerPaused,
	MediaPlayerStopped,
	MediaPlayerEndReached,
	MediaPlayerTimeChanged,
	MediaInfoReady,
	VideoNetBuffering,
	VideoNetBufferingEnd,
	MeidaErrorEvent,
	VideoSendURL,
	PlayAfterLoad,
	VideoNetSpeed,
	VideoRefeshTime,
	VideoTextrueChange,
	isEpisodeShow,
	VideoCacheValue,
	PlayerInitNetNotify,
	FilmCodeInfo_Open,
	FilmCodeInfo_Close,
	PVR_CODEC_ERROR_NONE,
	PVR_CODEC_ERROR_WLAN,
	PVR_CODEC_ERROR_MALFORMED,
	PVR_CODEC_ERROR_RECONTENT,
	PVR_CODEC_ERROR_URL_DECODE,
	MedaiPlayerRecontentIsOK,
	MediaPlayerParseURL,
	MediaPlayerPrepareing,
	MedaiPlayerBufferingEnd,
	PVR_CODEC_ERROR_VIDEO_NOT_EXIST,
	PVR_CODEC_ERROR_SEAGULL_PC_OFF,
	PVR_CODEC_ERROR_66P_SOFT4K,
	CameraOnClick = 97,
	BLEMenu,
	CameraBack,
	PSonserNear,
	PSonserFar,
	UP,
	DOWN,
	LEFT,
	RIGHT,
	BACK,
	POWER,
	CLICK,
	VolumeIncrease,
	VolumeDecrease,
	VideoPlayerInitReady = 1000,
	CreateExtraScreenReady = 1002,
	VideoScreenCreated = 1005,
	VideoReallyPlaying,
	VolumeChanged = 1008,
	MeideaUriError,
	LarkVolumeChanged = 1010,
	BrightnessChanged,
	PlayerScenceLightChange = 1150,
	BatteryStatusUpdate = 1200,
	GazeStatusChanged = 1210,
	NetWorkDisconnect = 1300,
	WifiNetworkOpen,
	WifiChangeMobileNetwork,
	MobileNetworkChangeWifi,
	WifiNetworkClose,
	BluetoothisOpen,
	BluetoothisClose,
	IOSClockEvent,
	LocalScanFinish,
	ThumbNail,
	BluetoothSwitchOpen,
	BluetoothSwitchClose,
	FlyscreenScanFail,
	AddMediumHistory = 3000,
	ControlPlayerPlayAndPause,
	ControlPlayerQuit,
	PlayIsOn,
	PauseIsOn,
	ShowToast,
	UpdateDownloadMsg = 4001,
	lark2Back,
	ITunesScanFinish = 4006,
	AlbumScanFinish = 4003,
	BeginSpeech = 4004,
	SpeechResult = 4005,
	MediaLookIdsMsg = 4201,
	CurrMediaLookIdMsg = 4206,
	ChangeVideoFormat = 4202,
	LarkVoiumeChange = 4203,
	videoScreenScale = 4204,
	IsShuttingDown = 4205
}
