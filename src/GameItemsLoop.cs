/*
 * Runs a five-slot poster carousel whose center slot 2 holds the focused game, which is shown in a
 * detail panel with a play button and a scrollable introduction. Start requests the game list;
 * GameListCallBack fills gameToDisplay and GameObjectOrderList so that entry i of each describes
 * slot i, and notify shows the first images and unlocks hover. Update turns keys, axes and swipes
 * into GoToLeft or GoToRight, which shift the window by one game, slide objects one slot in 0.8 s,
 * wrap the edge object around, and after 1 s reload its image and accept input again.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class GameItemsLoop : MonoBehaviour, GameDataManager.GameDataListener
{
    /// <summary>
    /// Directions read from swipes; UpdateGameToDisplayList acts only on LEFT and RIGHT and ignores
    /// the rest.
    /// </summary>
    public enum Direction
    {
        NONE,
        UP,
        DOWN,
        LEFT,
        RIGHT
    }
    /// <summary>
    /// The ItemFocusedBorder tween that is running now; hover entry starts no new one while it
    /// plays, and hover exits kill it.
    /// </summary>
    private Tweener tw;
    public GameObject RecentPage;
    public GameObject MaskColliderLeft;
    public GameObject MaskColliderRight;
    public GameObject BackgroundCollider;
    public GameObject PlayButton;
    public GameObject UpgradeHintLabel;
    public GameObject gamedetail_type;
    public GameObject gamedetail_version;
    public GameObject gamedetail_provider;
    public GameObject gamedetail_size;
    public GameObject gamedetail_downloadCount;
    public GameObject gamedetail_score;
    public GameObject gamedetail_name;
    public GameObject gamedetail_introduction;
    public GameObject GameDetailInfoDisplayScrollBar;
    public GameObject GameDetailInfoDisplayScrollView;
    public GameObject BorderDetailButton;
    public GameObject BorderOpenButton;
    public GameObject BorderDetailLabel;
    public GameObject ItemFocusedBorder;
    /// <summary>
    /// Carousel objects; itemsPosition has five entries, so at most five items fit, and item i
    /// starts in slot i.
    /// </summary>
    public GameObject[] items;

    /// <summary>
    /// The object in, or sliding into, center slot 2; the hover animation starts the border from
    /// its position.
    /// </summary>
    private GameObject nextCenteredObj;

    /// <summary>
    /// Index in allGames of the game at center slot 2; each shift moves it by one, wrapping around.
    /// </summary>
    private int curCenterGameIndexInAllgamesList;
    /// <summary>
    /// Index in items of the object in slot 0, so slot i holds items[(currentFirstObjIndex + i) %
    /// 5].
    /// </summary>
    private int currentFirstObjIndex;

    private Vector3 ItemFocusedBorderOrigPosition;
    private Vector3 ItemFocusedBorderLeftPosition;
    private Vector3 ItemFocusedBorderRightPosition;
    /// <summary>
    /// World position the border has when Start runs; the hover tween flies the border back to it.
    /// </summary>
    private Vector3 ItemFocusedBorderWorldPosition;
    /// <summary>
    /// False from the start of a shift until its delayed UpdateDisplayContent call, which blocks
    /// further shifts, swipe detection and hover-exit resets.
    /// </summary>
    private bool acceptKeyEvent = true;
    /// <summary>
    /// Limits up and down scrolling to one step per 0.5 s.
    /// </summary>
    private bool acceptUpAndDownKeyEvent = true;
    /// <summary>
    /// Local positions of the five slots, captured in Start; shifts compare each object against
    /// these to find its slot.
    /// </summary>
    private Vector3[] itemsPosition = new Vector3[5];

    /// <summary>
    /// Full list from the server; every window index wraps modulo its Count.
    /// </summary>
    public List<EXGameDownloadModel> allGames = new List<EXGameDownloadModel>();
    private List<EXGameDownloadModel> gameToDisplay = new List<EXGameDownloadModel>();
    private List<GameObject> GameObjectOrderList = new List<GameObject>();

    /// <summary>
    /// Set in notify; item hover is ignored until then.
    /// </summary>
    private bool downTextures = false;
    private bool IsItemHover = false;
    /// <summary>
    /// Tint for the play button's sprites and label while hovered; NormalColor, plain white,
    /// restores them.
    /// </summary>
    private Color HoverColor = new Color(38f / 255f, 54f / 255f, 82f / 255f, 1f);
    private Color NormalColor = new Color(1f, 1f, 1f, 1f);
    private void Awake()
    {
        VelbebexDebug.Log("GameItemsLoop Awake!");
        ItemFocusedBorderOrigPosition = ItemFocusedBorder.transform.localPosition;
        VelbebexDebug.Log("ItemFocusedBorderOrigPosition is:" + ItemFocusedBorderOrigPosition + ",ItemFocusedBorderWorldPosition:" + ItemFocusedBorderWorldPosition);
        // The left and right targets lie 200 local units to either side of the border's original
        // spot and 20 further in z; shifts slide the border there in 0.8 s, the same time the
        // items take.
        ItemFocusedBorderLeftPosition = new Vector3(ItemFocusedBorderOrigPosition.x - 200, ItemFocusedBorderOrigPosition.y, ItemFocusedBorderOrigPosition.z + 20);
        ItemFocusedBorderRightPosition = new Vector3(ItemFocusedBorderOrigPosition.x + 200, ItemFocusedBorderOrigPosition.y, ItemFocusedBorderOrigPosition.z + 20);
    }
    //caculate the born data from Server.
    public void GameListCallBack(string key, List<EXGameDownloadModel> list)
    {
        // A null list leaves every list and index untouched.
        if (list == null)
        {
            VelbebexDebug.LogWarning("Server returned data is null,please check it!");
            return;
        }

        // Builds the five-entry window around curCenterGameIndexInAllgamesList and pairs it with
        // the objects in slot order. The list must be non-empty because every index is taken
        // modulo its Count.
        allGames = list;
        for (int i = 0; i < items.Length; i++)
        {
            // Example: 10 games with center 0 give games 8, 9, 0, 1, 2 in slots 0 to 4; adding
            // allGames.Count keeps the left operand non-negative, since C# % keeps the sign of the
            // dividend.
            gameToDisplay.Add(allGames[(curCenterGameIndexInAllgamesList - 2 + i + allGames.Count) % allGames.Count]);
            GameObjectOrderList.Add(items[(currentFirstObjIndex + i) % items.Length]);
            UpdateCornerTagImage(GameObjectOrderList[i], gameToDisplay[i].LogoType);
        }

        for (int i = 0; i < gameToDisplay.Count; i++)
        {
            // Requests each slot's image using the same wrapped game index as above and only the
            // first image URL of that game.
            GameObjectOrderList[i].GetComponent<GameRefreshItemImages>().GetAndRefreshItemImages((curCenterGameIndexInAllgamesList - 2 + i + allGames.Count) % allGames.Count, gameToDisplay[i].GetGameImagesUrl()[0]);
        }
        UpdateFocusedItemDetailInfo();

        //If user still focus on one item in list,but the server return success at the same time.
        if (IsItemHover)
        {
            StartGameImagesLoop(nextCenteredObj);
        }
    }
    /// <summary>
    /// Reads exactly five slots, so GameListCallBack must have filled both lists first. A slot
    /// whose loop is at image 0 shows the game's first loop image, and setting downTextures unlocks
    /// item hover.
    /// </summary>
    public void notify()
    {
        VelbebexDebug.Log("notify curCenterGameIndexInAllgamesList = " + curCenterGameIndexInAllgamesList);
        for (int i = 0; i < 5; i++)
        {
            VelbebexDebug.Log("current gameobject order:" + GameObjectOrderList[i].name + ",current display game order:" + gameToDisplay[i].GameTitle);
            if (GameObjectOrderList[i].GetComponentInChildren<GameRefreshItemImages>().GetCurLoopImageIndex() == 0)
            {
                GameObjectOrderList[i].GetComponentInChildren<UITexture>().mainTexture = gameToDisplay[i].GetLoopImagesDictionary()[0];
            }
            downTextures = true;
        }
    }

    /// <summary>
    /// Requests the games under the key "getCategoryGames" with three empty arguments, then records
    /// the slot positions and wires the NGUI hover and click handlers.
    /// </summary>
    private void Start()
    {
        GameDataManager gm = new GameDataManager(this);
        gm.GetCategoryGames("getCategoryGames",string.Empty,string.Empty,string.Empty);
        gm.setListener(this);

        for (int i = 0; i < items.Length; i++)
        {
            itemsPosition[i] = items[i].transform.localPosition;
        }
        // items[2] is the first center object, because item i starts in slot i.
        nextCenteredObj = items[2];

        ItemFocusedBorderWorldPosition = ItemFocusedBorder.transform.position;

        for (int i = 0; i < items.Length; i++)
        {
            UIEventListener.Get(items[i]).onHover += OnItemsHover;
        }
        // Hovering the background or either mask collider hides the focus border; shifts disable
        // BackgroundCollider while they run.
        UIEventListener.Get(BackgroundCollider).onHover += OnBackgroundColliderHover;
        UIEventListener.Get(MaskColliderLeft).onHover += OnBackgroundColliderHover;
        UIEventListener.Get(MaskColliderRight).onHover += OnBackgroundColliderHover;
        UIEventListener.Get(PlayButton).onHover += OnPlayButtonHover;
        UIEventListener.Get(PlayButton).onClick += OnPlayButtonClick;
    }
    /// <summary>
    /// Tints every child sprite and the first child label with HoverColor on entry and with
    /// NormalColor on exit.
    /// </summary>
    private void OnPlayButtonHover(GameObject obj, bool isOver)
    {
        if (isOver)
        {
            UISprite[] sprites = obj.GetComponentsInChildren<UISprite>();
            foreach(UISprite sprite in sprites){
                sprite.color = HoverColor; 
            }

            obj.GetComponentInChildren<UILabel>().color = HoverColor;
        }else{
            UISprite[] sprites = obj.GetComponentsInChildren<UISprite>();
            foreach (UISprite sprite in sprites)
            {
                sprite.color = NormalColor;
            }

            obj.GetComponentInChildren<UILabel>().color = NormalColor;
        }
    }
    /// <summary>
    /// Opens the package of the center game, gameToDisplay[2].
    /// </summary>
    private void OnPlayButtonClick(GameObject obj)
    {
        VelbebexDebug.Log("openApplication---PlayButtonClicked! is going to open application:"+gameToDisplay[2].PackageName);
        GameUtils.OpenApplication(gameToDisplay[2].PackageName);
    }
    private bool CheckIfAppInstalled(string packageName){
        bool isInstalled = GameUtils.CheckIfAppInstalled(packageName);
        VelbebexDebug.Log("openApplication---CheckIfAppInstalled  Package:" + packageName+" is installed:"+isInstalled);
        return isInstalled;
    }
    /// <summary>
    /// Casts the native integer state to DownloadStatus; UpdateFocusedItemDetailInfo turns it into
    /// hint text.
    /// </summary>
    private DownloadStatus GetGameState(string gameId)
    {
        return (DownloadStatus)SDKNative.DeviceAPI.GetGameState(gameId);
    }
    /// <summary>
    /// On entry, stretches the button to twice its width over 0.2 s and shows its label:
    /// BorderDetailLabel for BorderDetailButton, GameObjectInstances.BorderOpenLabel for any other
    /// object. On exit it reverses this and, like an item exit, hides the border and kills tw if
    /// the border tween is still playing.
    /// </summary>
    private void OnBorderDetailButtonHover(GameObject obj, bool isOver)
    {
        if (isOver)
        {
            obj.transform.DOScaleX(2, 0.2f);
            if (obj == BorderDetailButton)
            {
                BorderDetailLabel.SetActive(true);
            }
            else
            {
                GameObjectInstances.BorderOpenLabel.SetActive(true);
            }
        }
        else
        {
            obj.transform.DOScaleX(1, 0.2f);
            if (obj == BorderDetailButton)
            {
                BorderDetailLabel.SetActive(false);
            }
            else
            {
                GameObjectInstances.BorderOpenLabel.SetActive(false);
            }

            if (ItemFocusedBorder.activeSelf && tw != null && tw.IsPlaying())
            {
                ItemFocusedBorder.SetActive(false);
            }

            if (tw != null && tw.IsPlaying())
            {
                tw.Kill();
            }
        }
    }
    /// <summary>
    /// Only entry is handled; leaving the background does not bring the border back.
    /// </summary>
    private void OnBackgroundColliderHover(GameObject obj, bool isOver)
    {
        if (isOver)
        {
            ItemFocusedBorder.SetActive(false);
        }
    }
    private void OnItemsHover(GameObject obj, bool isOver)
    {
        if (isOver)
        {
            // Hover is ignored until notify has run.
            if (!downTextures)
            {
                return;
            }
            IsItemHover = true;
            if (gameToDisplay.Count > 0)
            {
                VelbebexDebug.Log("Item Hover----center item gameName is:" + gameToDisplay[2].GameTitle);
            }

            // While the border tween runs, only IsItemHover is set, so a border already in flight
            // is not restarted.
            if (tw != null && tw.IsPlaying())
            {
                return;
            }

            ItemFocusedBorder.SetActive(true);
            ItemFocusedBorder.transform.position = nextCenteredObj.transform.position;
            // The duration scales with the center object's distance from local x 400, at 0.8 s per
            // 200 units, the same speed as a shift. Example: at x 600 the tween takes 0.8 s; at x
            // 400 it is 0 and the border snaps into place.
            float t = Mathf.Abs(nextCenteredObj.transform.localPosition.x - 400) * 0.8f / 200;
            // SetUpdate(true) makes the tween ignore Time.timeScale, and the linear ease keeps its
            // speed constant.
            tw = ItemFocusedBorder.transform.DOMove(ItemFocusedBorderWorldPosition, t).SetUpdate(true).SetEase(Ease.Linear);
            UpdateFocusedItemDetailInfo();

            // Loads the center game's images into the hovered object, whichever slot that object
            // is in.
            StartGameImagesLoop(obj);
        }else{
            IsItemHover = false;
            VelbebexDebug.Log("Item Moves away!");
            // While a shift runs, the panel scrolls back to the top, and further down the object's
            // loop and poster are reset.
            if (!acceptKeyEvent)
            {
                GameDetailInfoDisplayScrollBar.GetComponent<UIScrollBar>().value = 0f;
            }
            // A border still flying in is hidden and its tween killed; a border already at rest
            // stays visible.
            if(ItemFocusedBorder.activeSelf && tw!=null && tw.IsPlaying()){
                ItemFocusedBorder.SetActive(false);
            }

            if(tw!=null && tw.IsPlaying()){
                tw.Kill();
            }

            StopGameImagesLoop(obj);
            if (!acceptKeyEvent)
            {
                ResetGameImagesLoopAndPoster(obj);
            }
        }
    }
    /// <summary>
    /// Does nothing before the list arrives or while obj is already looping. It always uses
    /// gameToDisplay[2], the center game, whatever obj is.
    /// </summary>
    private void StartGameImagesLoop(GameObject obj)
    {
        VelbebexDebug.Log("gameToDisplay count:" + gameToDisplay.Count);
        if (gameToDisplay.Count > 0)
        {
            VelbebexDebug.Log("IsImagesLooping:" + !obj.GetComponentInChildren<GameRefreshItemImages>().IsImagesLooping());
            if (!obj.GetComponentInChildren<GameRefreshItemImages>().IsImagesLooping())
            {
                obj.GetComponentInChildren<GameRefreshItemImages>().GetAndRefreshItemImagesLoop((curCenterGameIndexInAllgamesList + allGames.Count) % allGames.Count, gameToDisplay[2].GameId, gameToDisplay[2].GetGameImagesUrl());
                obj.GetComponentInChildren<GameRefreshItemImages>().StartLoop((curCenterGameIndexInAllgamesList + allGames.Count) % allGames.Count);
            }
        }
    }

    /// <summary>
    /// Stops the object's loop only if one is running.
    /// </summary>
    private void StopGameImagesLoop(GameObject obj)
    {
        if (obj.GetComponentInChildren<GameRefreshItemImages>().IsImagesLooping())
        {
            obj.GetComponentInChildren<GameRefreshItemImages>().StopLoop();
        }
    }

    /// <summary>
    /// Resets both the image loop and the poster shown on the object through GameRefreshItemImages.
    /// </summary>
    private void ResetGameImagesLoopAndPoster(GameObject obj)
    {
        obj.GetComponentInChildren<GameRefreshItemImages>().ResetLoop();
        obj.GetComponentInChildren<GameRefreshItemImages>().ResetItemImage();
    }

    /// <summary>
    /// Refreshes the side panel from the center game, gameToDisplay[2]; before data arrives it does
    /// nothing.
    /// </summary>
    private void UpdateFocusedItemDetailInfo()
    {
        if (gameToDisplay.Count > 0)
        {
            EXGameDownloadModel model = gameToDisplay[2];
            DownloadStatus state = GetGameState(model.GameId);

            bool isInstalled = SDKNative.DeviceAPI.CheckIfAppInstalled(model.PackageName);
            //whether to show Open Game button or not
            PlayButton.SetActive(isInstalled);

            //whether the game has upgrade info
            if (isInstalled)
            {
                UpgradeHintLabel.GetComponent<UILabel>().text = string.Empty;
            }
            else
            {
                string upgradeContentInfo = GameUtils.GetGameStateCorrespondingString(state);
                UpgradeHintLabel.GetComponent<UILabel>().text = upgradeContentInfo;
            }

            gamedetail_type.GetComponent<UILabel>().text = Localization.Get("games_category") + ":" + gameToDisplay[2].getGameCategoryString();
            gamedetail_version.GetComponent<UILabel>().text = Localization.Get("games_version") + ":" + gameToDisplay[2].VersionName;
            // The size gets an "M" appended directly to GameSize.
            gamedetail_size.GetComponent<UILabel>().text = Localization.Get("games_size") + ":" + gameToDisplay[2].GameSize + "M";
            gamedetail_downloadCount.GetComponent<UILabel>().text = Localization.Get("games_download_times") + ":" + gameToDisplay[2].DownloadCount.ToString();
            gamedetail_score.GetComponent<UILabel>().text = Localization.Get("games_score")+":"+gameToDisplay[2].Score; 
            gamedetail_name.GetComponent<UILabel>().text = gameToDisplay[2].GameTitle;
            gamedetail_introduction.GetComponent<UILabel>().text = Localization.Get("games_introduction")+":"+gameToDisplay[2].Introduction;
            UIScrollBar scrollBar = GameDetailInfoDisplayScrollBar.GetComponent<UIScrollBar>();
            // With autoResizeBoxCollider off, NGUI no longer resizes these colliders to their
            // widgets, so the fixed 10 by 70 sizes set here stay on both the bar and its thumb.
            scrollBar.gameObject.GetComponent<UISprite>().autoResizeBoxCollider = false;
            scrollBar.gameObject.GetComponent<BoxCollider>().size = new Vector3(10,70,0);
            scrollBar.foregroundWidget.GetComponent<UISprite>().autoResizeBoxCollider = false;
            scrollBar.foregroundWidget.GetComponent<BoxCollider>().size = new Vector3(10,70,0);

            // The label height must be set before UpdateScrollBars runs 0.3 s later, so the scroll
            // view measures the new content.
            CaculateIntroductionLabelHeight();
            Invoke("UpdateScrollBars",0.3f);//in case PC view freeze while it's player's time to move the focused item
        }
    }

    /// <summary>
    /// Maps the logo type to a sprite name on the item's child named "Sprite" and makes that sprite
    /// fully opaque; a type not listed leaves the name empty.
    /// </summary>
    private void UpdateCornerTagImage(GameObject obj,GameLogoType type){
        string imgName = string.Empty;
        switch (type)
        {
            case GameLogoType.PVR_GAME_LOGO_ACTIVITY:
                imgName = "activities";
                break;
            case GameLogoType.PVR_GAME_LOGO_FEE:
                imgName = "Fee";
                break;
            case GameLogoType.PVR_GAME_LOGO_NEW:
                imgName = "newest";
                break;
            case GameLogoType.PVR_GAME_LOGO_PLAN:
                imgName = "Plan";
                break;
            case GameLogoType.PVR_GAME_LOGO_HOT:
                imgName = "popular";
                break;
            case GameLogoType.PVR_GAME_LOGO_SPECIAL:
                imgName = "Special_topic";
                break;
            case GameLogoType.PVR_GAME_LOGO_EXTEND:
                imgName = "Spread";
                break;
            case GameLogoType.PVR_GAME_LOGO_VIP:
                imgName = "VIP";
                break;
            default:
                break;
        }

        UISprite image = obj.transform.FindChild("Sprite").gameObject.GetComponent<UISprite>();
        if (image.alpha != 1)
        {
            image.alpha = 1;
        }
        image.spriteName = imgName;
    }
    /// <summary>
    /// Estimates the line count by treating every character as 10 units wide; the label must be at
    /// least 10 wide so wordsPerLine is not zero. Example: a width of 400 gives 40 characters per
    /// line, and a 95-character introduction gives 95 / 40 + 1 = 3 lines, height 30 and local y 4 -
    /// 15 + 6 = -5.
    /// </summary>
    private void CaculateIntroductionLabelHeight(){
        int fontsize = 10;
        int introductionLabelWidth = gamedetail_introduction.GetComponent<UILabel>().width;
        int wordsPerLine = introductionLabelWidth / fontsize;
        int introductionLength = gameToDisplay[2].Introduction.Length;
        int lines = introductionLength / wordsPerLine + 1;
        VelbebexDebug.Log("fontsize:" + fontsize + ",width:" + introductionLabelWidth + ",wordsPerLine:" + wordsPerLine + ",lines:" + lines + ",introduction length:" + introductionLength + ",game name:" + gameToDisplay[2].GameTitle);
        gamedetail_introduction.GetComponent<UIWidget>().height = lines * fontsize;
        // A zero-duration tween moves the label at once, placing it half its height below local y
        // 10.
        gamedetail_introduction.transform.DOLocalMoveY(4 - (lines * fontsize) / 2f + 6, 0f);
    }
    private void UpdateScrollBars(){
        GameDetailInfoDisplayScrollView.GetComponent<UIScrollView>().UpdateScrollbars();
        GameDetailInfoDisplayScrollView.GetComponent<UIScrollView>().UpdatePosition();
        // The step count falls as the bar grows: a barSize of 0.3 gives round(10 * 0.7) = 7 steps,
        // and a bar that fills the track gives 0.
        GameDetailInfoDisplayScrollBar.GetComponent<UIScrollBar>().numberOfSteps = System.Convert.ToInt32(10 * (1 - GameDetailInfoDisplayScrollBar.GetComponent<UIScrollBar>().barSize));
    }

    /// <summary>
    /// Shifts the carousel one slot toward slot 0 and moves the window forward one game. The object
    /// in slot 0 jumps straight to slot 4 while the others slide down a slot in 0.8 s, and the one
    /// leaving slot 3 becomes nextCenteredObj. Input stays locked until UpdateDisplayContentLeft
    /// runs 1 s later, after the slide has ended.
    /// </summary>
    public void GoToRight(GameObject o)
    {
        if (acceptKeyEvent)
        {
            VelbebexDebug.Log("Handle keycode A!");
            acceptKeyEvent = false;
            // With the background collider off, its hover cannot hide the border during the slide.
            BackgroundCollider.SetActive(false);
            // Runs first, so gameToDisplay already matches the new slots when the delayed update
            // reads gameToDisplay[4].
            UpdateGameToDisplayList(Direction.LEFT);
            //1 is new created item,5 is need delete item.
            foreach (GameObject obj in items)
            {
                // Unity's Vector3 == allows tiny differences, so objects whose tweens have
                // finished still match their slot positions.
                if (obj.transform.localPosition == itemsPosition[0])
                {
                    obj.transform.localPosition = itemsPosition[items.Length - 1];
                }
                else if (obj.transform.localPosition == itemsPosition[1])
                {
                    obj.transform.DOLocalMove(itemsPosition[0], 0.8f).SetUpdate(true).SetEase(Ease.Linear);
                }
                else if (obj.transform.localPosition == itemsPosition[2])
                {
                    obj.transform.DOLocalMove(itemsPosition[1], 0.8f).SetUpdate(true).SetEase(Ease.Linear);
                }
                else if (obj.transform.localPosition == itemsPosition[3])
                {
                    obj.transform.DOLocalMove(itemsPosition[2], 0.8f).SetUpdate(true).SetEase(Ease.Linear);
                    nextCenteredObj = obj;
                }
                else if (obj.transform.localPosition == itemsPosition[4])
                {
                    obj.transform.DOLocalMove(itemsPosition[3], 0.8f).SetUpdate(true).SetEase(Ease.Linear);
                }
                else
                {
                }
            }

            // Moves the border to its left target in 0.8 s along with the items; tw holds this
            // tween so the hover handlers can tell that it is playing.
            tw = ItemFocusedBorder.transform.DOLocalMove(ItemFocusedBorderLeftPosition, 0.8f).SetUpdate(true).SetEase(Ease.Linear);
            Invoke("UpdateDisplayContentLeft", 1f);
        }
    }
    /// <summary>
    /// Mirrors GoToRight: the window moves back one game, the slot 4 object jumps to slot 0, the
    /// others slide up a slot, and the one leaving slot 1 becomes nextCenteredObj;
    /// UpdateDisplayContentRight reloads slot 0 after 1 s.
    /// </summary>
    public void GoToLeft(GameObject o)
    {
        if (acceptKeyEvent)
        {
            VelbebexDebug.Log("Handle keycode D!");
            acceptKeyEvent = false;
            BackgroundCollider.SetActive(false);
            UpdateGameToDisplayList(Direction.RIGHT);
            foreach (GameObject obj in items)
            {
                if (obj.transform.localPosition == itemsPosition[items.Length - 1])
                {
                    obj.transform.localPosition = itemsPosition[0];
                }
                else if (obj.transform.localPosition == itemsPosition[0])
                {
                    obj.transform.DOLocalMove(itemsPosition[1], 0.8f).SetUpdate(true).SetEase(Ease.Linear);
                }
                else if (obj.transform.localPosition == itemsPosition[1])
                {
                    obj.transform.DOLocalMove(itemsPosition[2], 0.8f).SetUpdate(true).SetEase(Ease.Linear);
                    nextCenteredObj = obj;
                }
                else if (obj.transform.localPosition == itemsPosition[2])
                {
                    obj.transform.DOLocalMove(itemsPosition[3], 0.8f).SetUpdate(true).SetEase(Ease.Linear);
                }
                else if (obj.transform.localPosition == itemsPosition[3])
                {
                    obj.transform.DOLocalMove(itemsPosition[4], 0.8f).SetUpdate(true).SetEase(Ease.Linear);
                }
                else
                {
                }
            }
            tw = ItemFocusedBorder.transform.DOLocalMove(ItemFocusedBorderRightPosition, 0.8f).SetUpdate(true).SetEase(Ease.Linear);
            Invoke("UpdateDisplayContentRight", 1f);
        }
    }
    /// <summary>
    /// Ignores input until games exist, and also while RecentPage is shown. Letter keys fire once
    /// per press, but held arrow keys and full axis deflection fire every frame; acceptKeyEvent
    /// turns those repeats into at most one shift per second.
    /// </summary>
    private void Update()
    {
        if (allGames.Count <= 0)
        {
            return;
        }
        if (RecentPage.activeSelf)
        {
            return;
        }
        // A, the left arrow, a full left axis or a leftward swipe calls GoToLeft; the matching
        // right-hand inputs below call GoToRight.
        if (Input.GetKeyDown(KeyCode.A) || Input.GetAxis("Horizontal") == -1f || GetTouchDirection() == Direction.LEFT||Input.GetKey(KeyCode.LeftArrow))
        {
            GoToLeft(null);
        }

        if (Input.GetKeyDown(KeyCode.D) || Input.GetAxis("Horizontal") == 1f || GetTouchDirection() == Direction.RIGHT||Input.GetKey(KeyCode.RightArrow))
        {
            GoToRight(null);
        }

        if (Input.GetKeyDown(KeyCode.W) || Input.GetAxis("Vertical") == 1f|| GetTouchDirection() == Direction.UP||Input.GetKey(KeyCode.UpArrow))
        {
            if (acceptUpAndDownKeyEvent)
            {
                acceptUpAndDownKeyEvent = false;
                // Up moves the scroll bar back by 1 / numberOfSteps and clamps at 0; with 7 steps,
                // each press subtracts about 0.143.
                float scrollStep = 1f / (float)GameDetailInfoDisplayScrollBar.GetComponent<UIScrollBar>().numberOfSteps;
                float tempValue = GameDetailInfoDisplayScrollBar.GetComponent<UIScrollBar>().value -= scrollStep;
                if (tempValue < 0)
                {
                    GameDetailInfoDisplayScrollBar.GetComponent<UIScrollBar>().value = 0f;
                }
                // The 0.5 s delay allows two scroll steps per second while a key is held.
                Invoke("ResetAcceptUpAndDownKeyFlag",0.5f);
            }
        }

        if (Input.GetKeyDown(KeyCode.S) || Input.GetAxis("Vertical") == -1f|| GetTouchDirection() == Direction.DOWN||Input.GetKey(KeyCode.DownArrow))
        {
            if (acceptUpAndDownKeyEvent)
            {
                acceptUpAndDownKeyEvent = false;
                // Down divides by numberOfSteps - 1 and clamps at 1; with 7 steps, each press adds
                // 1/6, about 0.167.
                float scrollStep = 1f / (float)(GameDetailInfoDisplayScrollBar.GetComponent<UIScrollBar>().numberOfSteps - 1);
                float tempValue = GameDetailInfoDisplayScrollBar.GetComponent<UIScrollBar>().value += scrollStep;
                if (tempValue > 1f)
                {
                    GameDetailInfoDisplayScrollBar.GetComponent<UIScrollBar>().value = 1f;
                }
                Invoke("ResetAcceptUpAndDownKeyFlag", 0.5f);
            }
        }
    }

    private void ResetAcceptUpAndDownKeyFlag(){
        acceptUpAndDownKeyEvent = true;
    }

    /// <summary>
    /// Reports a swipe of the first touch only when it moved more than 10 pixels this frame along
    /// its dominant axis, deltaPosition being the movement since the last frame. Returns NONE
    /// during a shift, so swipes do not queue up.
    /// </summary>
    private Direction GetTouchDirection()
    {
        if (!acceptKeyEvent)
        {
            return Direction.NONE;
        }

        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                Vector2 detaMove = Input.GetTouch(0).deltaPosition;
                // When both axes moved equally, the vertical branch decides.
                if (Mathf.Abs(detaMove.x) > Mathf.Abs(detaMove.y))
                {
                    if (detaMove.x > 10f)
                    {
                        VelbebexDebug.Log("Touch Direction ---right");
                        return Direction.RIGHT;
                    }
                    else if (detaMove.x < -10f)
                    {
                        VelbebexDebug.Log("Touch Direction ---left");
                        return Direction.LEFT;
                    }
                }
                else
                {
                    if (detaMove.y > 10f)
                    {
                        return Direction.UP;
                    }
                    else if (detaMove.y < -10f)
                    {
                        return Direction.DOWN;
                    }
                }
            }
        }
        return Direction.NONE;
    }

    /// <summary>
    /// LEFT moves both the game index and the first-object index forward by one, and RIGHT moves
    /// both back, each wrapping. The lists are then rebuilt so that slot i pairs
    /// items[(currentFirstObjIndex + i) % 5] with the game at center - 2 + i. Example: with 5
    /// items, a first index of 0 becomes 1 on LEFT, so slot 4 holds items[0], the object GoToRight
    /// just moved there.
    /// </summary>
    private void UpdateGameToDisplayList(Direction moveDirection)
    {
        VelbebexDebug.Log("UpdateGameToDisplayList,moveDirection is:" + moveDirection);
        // Before data arrives, neither index nor list changes.
        if (allGames.Count <= 0 || gameToDisplay.Count <= 0)
        {
            VelbebexDebug.LogWarning("UpdateGameToDisplayList---Server has not return any data yet!");
            return;
        }

        if (moveDirection == Direction.LEFT)
        {
            curCenterGameIndexInAllgamesList = (curCenterGameIndexInAllgamesList + 1) % allGames.Count;
            currentFirstObjIndex = (currentFirstObjIndex + 1) % items.Length;
        }
        else if (moveDirection == Direction.RIGHT)
        {
            curCenterGameIndexInAllgamesList = (curCenterGameIndexInAllgamesList - 1 + allGames.Count) % allGames.Count;
            currentFirstObjIndex = (currentFirstObjIndex - 1 + items.Length) % items.Length;
        }
        else
        {
            VelbebexDebug.LogWarning("Unknown move direction,ignore!");
            return;
        }
        VelbebexDebug.Log("Move " + moveDirection + " curCenterGameIndexInAllgamesList is:" + curCenterGameIndexInAllgamesList);

        gameToDisplay.Clear();
        GameObjectOrderList.Clear();

        for (int i = 0; i < items.Length; i++)
        {
            GameObjectOrderList.Add(items[(currentFirstObjIndex + i) % 5]);
            gameToDisplay.Add(allGames[(curCenterGameIndexInAllgamesList - 2 + i + allGames.Count) % allGames.Count]);
        }
        foreach (GameObject obj in GameObjectOrderList)
        {
            VelbebexDebug.Log("Move " + moveDirection + " Item Order is:" + obj.name);
        }
    }

    /// <summary>
    /// Runs 1 s after GoToRight, once the slide has ended. The object now in slot 4 gets the
    /// default poster while the image for gameToDisplay[4], the game at center + 2, is requested,
    /// and then keys are accepted again.
    /// </summary>
    private void UpdateDisplayContentLeft()
    {
        BackgroundCollider.SetActive(true);
        // The border stays visible only while the pointer is still over an item.
        if (!IsItemHover)
        {
            ItemFocusedBorder.SetActive(false);
        }

        foreach (GameObject obj in items)
        {
            if (obj.transform.localPosition == itemsPosition[4])
            {
                VelbebexDebug.Log("UpdateDisplayContentLeft curCenterGameIndexInAllgamesList = " + curCenterGameIndexInAllgamesList);
                obj.GetComponentInChildren<UITexture>().mainTexture = Resources.Load("Games/game_poster_default") as Texture2D;
                obj.GetComponent<GameRefreshItemImages>().GetAndRefreshItemImages((curCenterGameIndexInAllgamesList + 2 + allGames.Count) % allGames.Count, gameToDisplay[4].GetGameImagesUrl()[0]);
                UpdateCornerTagImage(obj, gameToDisplay[4].LogoType);
            }
        }
        acceptKeyEvent = true;
    }
    /// <summary>
    /// Mirrors UpdateDisplayContentLeft for GoToLeft: it refreshes the object now in slot 0 with
    /// gameToDisplay[0], the game at center - 2.
    /// </summary>
    private void UpdateDisplayContentRight()
    {
        BackgroundCollider.SetActive(true);
        if (!IsItemHover)
        {
            ItemFocusedBorder.SetActive(false);
        }

        foreach (GameObject obj in items)
        {
            if (obj.transform.localPosition == itemsPosition[0])
            {
                VelbebexDebug.Log("UpdateDisplayContentRight curCenterGameIndexInAllgamesList = " + curCenterGameIndexInAllgamesList);
                obj.GetComponentInChildren<UITexture>().mainTexture = Resources.Load("Games/game_poster_default") as Texture2D;
                obj.GetComponent<GameRefreshItemImages>().GetAndRefreshItemImages((curCenterGameIndexInAllgamesList - 2 + allGames.Count) % allGames.Count, gameToDisplay[0].GetGameImagesUrl()[0]);
                UpdateCornerTagImage(obj, gameToDisplay[0].LogoType);
            }
        }
        // Re-enabling input last keeps a new shift from starting before the slot content has been
        // refreshed.
        acceptKeyEvent = true;
    }
}
