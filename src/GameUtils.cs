/*
 * Static wrappers over SDKNative.DeviceAPI for launching apps, checking installs and reading a
 * game's download state. The state is also mapped to a DownloadStatus and to a localized hint.
 */
using UnityEngine;

public class GameUtils {
	
	private const bool CallMyOwnMethodToGetGameState = false;	

	public GameUtils () {
	}

	public static void OpenApplication (string packageName) {
		SDKNative.DeviceAPI.OpenApplication(packageName);
	}	

	public static bool CheckIfAppInstalled (string packageName) {
		bool isSuccess = SDKNative.DeviceAPI.CheckIfAppInstalled(packageName);
		return isSuccess;
	}

	public static DownloadStatus GetGameState (string gameId) {
		int ret = SDKNative.DeviceAPI.GetGameState(gameId);
		VelbebexDebug.Log("GetGameState:" + ret);
		return GetDownloadStatus(ret);
	}
	
	public static string GetGameStateCorrespondingString (DownloadStatus gameState) {
		string strCorrespondingToDownloadStatus = string.Empty;
		
		// Only two states give text: PVP_DOWNLOAD_COUNT, the catch-all for unknown codes, gets the
		// download hint, and a completed download gets the install hint. For example, code 4
		// yields the install hint and code 1 an empty string.
		switch(gameState) {
			case DownloadStatus.PVP_DOWNLOAD_COUNT:
				strCorrespondingToDownloadStatus = Localization.Get("games_hint_download");
				break;
			
			case DownloadStatus.PVR_DOWNLOAD_COMPLETED:
				strCorrespondingToDownloadStatus = Localization.Get("games_hint_install");
				break;
		}
		
		return strCorrespondingToDownloadStatus;
	}

	public static DownloadStatus GetDownloadStatus (int state) {
		
		// Native codes 0 to 4 map to wait, run, user pause, network pause and completed; any other
		// code, such as -1, becomes PVP_DOWNLOAD_COUNT.
		switch(state) {
			case 0:
				return DownloadStatus.PVR_DOWNLOAD_WAIT;
			
			case 1:
				return DownloadStatus.PVR_DOWNLOAD_RUN;
			
			case 2:
				return DownloadStatus.PVR_DOWNLOAD_USER_PAUSE;
			
			case 3:
				return DownloadStatus.PVR_DOWNLOAD_NETWORK_PAUSE;
			
			case 4:
				return DownloadStatus.PVR_DOWNLOAD_COMPLETED;	
			
			default:
				return DownloadStatus.PVP_DOWNLOAD_COUNT;	
		}
	}
}
