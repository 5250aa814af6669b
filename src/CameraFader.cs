using UnityEngine;

/// <summary>
/// Fades the view through black: alpha 0 shows the scene, 1 is black. Made on first use when the
/// scene has none; a fade runs on the frame clock.
/// </summary>
public class CameraFader : MonoBehaviour
{
    private static CameraFader _instance;
    public float alpha;
    private float mFrom;
    private float mTo;
    private float mDuration;
    private float mElapsed;
    private bool mFading;

    public static CameraFader Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("CameraFader").AddComponent<CameraFader>();
            }
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// From black to the scene.
    /// </summary>
    public void FadeIn(float time)
    {
        FadeTo(1f, 0f, time);
    }

    /// <summary>
    /// From where the fade is now to black.
    /// </summary>
    public void FadeOut(float time)
    {
        FadeTo(alpha, 1f, time);
    }

    /// <summary>
    /// From where the fade is now to the alpha to.
    /// </summary>
    public void FadeTo(float to, float time)
    {
        FadeTo(alpha, to, time);
    }

    public void FadeTo(float from, float to, float time)
    {
        mFrom = from;
        mTo = to;
        mDuration = time;
        mElapsed = 0f;
        alpha = from;
        mFading = true;
    }

    void Update()
    {
        if (!mFading)
        {
            return;
        }
        mElapsed += Time.deltaTime;
        if (mElapsed >= mDuration)
        {
            alpha = mTo;
            mFading = false;
        }
        else
        {
            alpha = Mathf.Lerp(mFrom, mTo, mElapsed / mDuration);
        }
    }
}
