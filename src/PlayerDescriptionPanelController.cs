using UnityEngine;

/// <summary>
/// The panel of the first visit to the cinema: the player sets IsFirstTimeEnterCinemaRequestPlay
/// when it holds playback back for it.
/// </summary>
public class PlayerDescriptionPanelController : MonoBehaviour
{
    public static bool IsFirstTimeEnterCinemaRequestPlay;
}
