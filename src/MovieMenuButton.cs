/*
 * A menu button that animates a separate highlight object on hover and press and can drop toward a
 * fall point. Awake caches the NGUI label, sprite and button. Start binds the hover and press
 * listeners and caches the highlight's transform and renderer, so the handlers depend on Start
 * having run. setText and setSprite fill the button's content.
 */
using UnityEngine;
using DG.Tweening;

public class MovieMenuButton : MonoBehaviour
{
    public DocumentModel mDocModel;
    private Tween highlightRotateTween;
    private Tween highlightFadeTween;

    private Tweener fallXTween;
    private Tweener fallYTween;
    private Tweener fallZTween;
    public GameObject highlight;
    Renderer renderer;
    /// <summary>
    /// This field hides the inherited transform property. After Start it refers to the highlight,
    /// so every use in this class, Fall included, moves the highlight rather than the button.
    /// </summary>
    Transform transform;
    Vector3 highlightResetLocalPosition;

    public Transform fallPoint;
    private UILabel mLabel;
    private UISprite mSprite;
    private UIButton mButton;

    public BackgroundManager backgroundManager;

    string mSpriteName;

    void Awake()
    {
        mLabel = GetComponentInChildren<UILabel>();
        mSprite = GetComponent<UISprite>();
        mButton = GetComponent<UIButton>();
    }

    void Start()
    {
        transform = highlight.transform;
        renderer = highlight.GetComponent<Renderer>();
        UIEventListener.Get(gameObject).onHover = onHover;
        UIEventListener.Get(gameObject).onPress = onPress;
    }

    void onHover(GameObject obj, bool isHover) {
        Debug.Log("onHover  " + gameObject.name + " " + isHover);
        if (isHover)
        {
            highlightFadeTween = renderer.material.DOFade(0.5f, .5f);
            // The target is computed from the current rotation, so each new hover turns the
            // highlight a further -40 and -30 degrees from wherever it is.
            Quaternion targetRotation = transform.localRotation * Quaternion.Euler(-40, -30, .0f);
            highlightRotateTween = transform.
                DOLocalRotate(targetRotation.eulerAngles, 1f, RotateMode.Fast).
                SetEase(Ease.OutExpo);
        }
        else
        {
            highlightFadeTween = renderer.material.DOFade(0f, .5f);
        }
    }

    void onPress(GameObject gameObject, bool isPressed)
    {
        Debug.Log("onPress  " + gameObject.name + " " + isPressed);
        if (isPressed)
        {
            highlightFadeTween = renderer.material.DOFade(0.5f, .5f);
            Quaternion targetRotation = transform.localRotation * Quaternion.Euler(-40, -30, .0f);
            highlightRotateTween = transform.
                DOLocalRotate(targetRotation.eulerAngles, 1f, RotateMode.Fast).
                SetEase(Ease.OutExpo);
        }
        else
        {
            highlightFadeTween = renderer.material.DOFade(0f, .5f);
        }

    }

    public void setText(string text)
    {
        mLabel.text = text;
    }

    public void setSprite(string sprite_name)
    {
        // An empty name falls back to a default sprite, and normalSprite is only updated when a
        // real name is given.
        if (string.IsNullOrEmpty(sprite_name))
        {
            Debug.Log("setSprite  empty");
            mSpriteName = "Movie_PicoTV";
            mSprite.spriteName = mSpriteName;
        }
        else {
            Debug.Log("setSprite  " + sprite_name);
            mSpriteName = sprite_name;
            mSprite.spriteName = sprite_name;
            mButton.normalSprite = mSpriteName;
        }
    }
    

	void onClick(GameObject obj){
        // A receiver mask of 0 stops the UI camera from delivering events while the fall plays;
        // OnDone restores it.
        UIManager.Instance.uiCamera.eventReceiverMask = 0;
		Fall();
    }

    void Fall()
    {
        // The fall point is converted into the parent's local space, because the DOLocalMove
        // tweens work in local coordinates.
        Vector3 target = transform.parent.InverseTransformPoint(fallPoint.position);
        fallXTween = transform.DOLocalMoveX(target.x, 1, false).SetEase(Ease.Linear);
        // All three axes take one second, but Y eases in cubically while X and Z stay linear,
        // which gives a falling curve. Only the Y tween's completion triggers OnDone.
        fallYTween = transform.DOLocalMoveY(target.y, 1, false).SetEase(Ease.InCubic).OnComplete(OnDone);
        fallZTween = transform.DOLocalMoveZ(target.z, 1, false).SetEase(Ease.Linear);
    }

    void OnDone() {
        // This re-enables UI events with a fixed layer mask and switches the current screen to the
        // movie chooser.
        UIManager.Instance.uiCamera.eventReceiverMask = 512;
        UIManager.Instance.currentScreenId = VelbebexScreen.MovieChooserScreen;
    }
}
