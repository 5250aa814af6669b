using UnityEngine;

/// <summary>
/// The launcher's background, which the home and movie menu buttons hold a reference to (set in
/// the scene); they call nothing on it.
/// </summary>
public class BackgroundManager : MonoBehaviour
{
}
