/*
 * Drives the launcher's home ring of five module objects. Init finds each module under "home" and
 * "home1", records its turntable and tile poses and wires up click handlers; Update then polls
 * keyboard, touch and joystick input each frame. Left and right input shifts currentIndex modulo
 * five and gives each module's ObjMove component a new target pose, while SwitchModuleType swaps
 * the target lists between the two layouts. Ray picking only runs in the tile layout, and clicking
 * a module starts an Android activity named after that object.
 */
using System.Collections.Generic;
using UnityEngine;

public class LauncherModuleManager : BaseManager
{
  public enum Direction
  {
    Left = 0,
    Right = 1
  }

  public enum ModuleType
  {
    Turntable,
    Tile,
  }

  public enum LauncherModule
  {
    videos,
    games,
    musics,
    pictures,
    apps
  }

  //布局为转盘还是平铺
  private ModuleType currentModuleType;

  //模块数量
  public static readonly int MOUDLE_COUNT = 5;

  //当前顶部的图标Index
  public int currentIndex = 0;

  //模块集合   
  private List<GameObject> moduleList = new List<GameObject>();

  //转盘布局各模块的位置
  private List<Vector3> turntablePositionList = new List<Vector3>();

  //转盘布局各模块的角度
  private List<Vector3> turntableRotationList = new List<Vector3>();

  //平铺布局各模块的位置
  private List<Vector3> tilePositionList = new List<Vector3>();

  //平铺布局各模块的角度
  private List<Vector3> tileRotationList = new List<Vector3>();

  //目标位置
  private List<Vector3> targetPosition = null;

  //目标角度
  private List<Vector3> targetRotation = null;

  //纵向摇杆对应名称
  public string verticalAxisName = "Vertical";

  //横向摇杆对应名称
  public string horizontalAxisName = "Horizontal";

  void Start()
  {
    Init();
  }

  public override void Init()
  {
    base.Init();

    this.TAG = "Module";

    Active();

    // Screen centre is used as the fixed cursor for the pickup ray in HandlePickUp.
    cursorPosition = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
    //获取图标集合
    for (int i = 0; i < MOUDLE_COUNT; i++)
    {
      // Casting the counter to LauncherModule turns 0..4 into the names videos, games, musics,
      // pictures and apps, and these must match the child object names.
      GameObject obj = GameObject.Find("home/" + (LauncherModule)i);
      if (obj != null)
      {
        moduleList.Add(obj);
        UIEventListener.Get(obj).onClick = ModuleClick;
        // The animation methods index these lists up to MOUDLE_COUNT - 1, so all five objects are
        // expected to exist. Turntable angles are taken from local rotation, while tile angles
        // come from world rotation.
        turntablePositionList.Add(obj.transform.position);
        turntableRotationList.Add(obj.transform.localRotation.eulerAngles);
      }

      obj = GameObject.Find("home1/" + (LauncherModule)i);
      if (obj != null)
      {
        tilePositionList.Add(obj.transform.position);
        tileRotationList.Add(obj.transform.rotation.eulerAngles);
      }
    }

    //初始化为转盘布局，初始化目标值
    targetPosition = turntablePositionList;
    // These fields refer to the same list objects, not copies, so SwitchModuleType only has to
    // reassign the references.
    targetRotation = turntableRotationList;

    //初始化中间图标的点击事件
    GameObject percenterObj = GameObject.Find("UI Root/percenter");
    if (percenterObj != null)
    {
      UIEventListener.Get(percenterObj).onClick = ModuleClick;
    }
  }

  void Update()
  {
    if (!isActive)
      return;

    //拾取相关
    if (isPickUp)
    {
      HandlePickUp();
    }

    //键盘相关
    HandleKeyBoardEvent();

    //触摸相关
    HandleTouchEvent();
    //摇杆相关
    HandleJoystickEvent();
  }

  void OnGUI()
  {
    if (!isActive)
      return;
  }

  public override void Active()
  {
    base.Active();
  }

  public override void Inactive()
  {
    base.Inactive();
    isActive = true;
  }

  public override void KeyDown(string keyCode)
  {
    switch (keyCode)
    {
      case "OK":
        //点击
        HandleOkKeyDown();
        break;
      case "LEFT_BUTTON":
        // The default case below also turns right, so any unrecognised key code rotates the ring
        // right.
        ItemMove((Direction)Direction.Left);
        break;
      case "RIGHT_BUTTON":
        ItemMove((Direction)Direction.Right);
        break;
      default:
        ItemMove((Direction)Direction.Right);
        break;
    }
  }

  private void HandleOkKeyDown()
  {
    if (currentPickUpObj != null)
    {
      switch (currentPickUpObj.name)
      {
        case "videos":
          break;
        case "games":
          break;
        case "musics":
          break;
        case "pictures":
          break;
        case "apps":
          break;
        default:
          break;
      }
    }
    else
    {

    }
  }

  private void HandleKeyBoardEvent()
  {
    if (Input.GetKeyDown(KeyCode.LeftArrow))
    {
      KeyDown("LEFT_BUTTON");
    }
    if (Input.GetKeyDown(KeyCode.RightArrow))
    {
      KeyDown("RIGHT_BUTTON");
    }
    if (Input.GetKeyDown(KeyCode.Return))
    {
    }
  }

  //移动模块
  private void MoveModuleAnimation()
  {
    float speed = 10.0f;
    for (int i = 0; i < MOUDLE_COUNT; i++)
    {
      GameObject obj = moduleList[i];
      // Example: with currentIndex 1, module 4 takes slot (4+1)%5 = 0, which is the pose first
      // recorded for videos, so every module shifts along by one slot.
      int index = (i + currentIndex) % 5;
      if (obj != null)
      {
        SetObjMovePositonAndTarget(obj, targetPosition[index], targetRotation[index], speed);
      }
    }
  }

  //当从转盘布局切换为平铺布局/从平铺布局切换为转盘布局时
  private void SwithModuleTypeAnimation()
  {
    float speed = 0;
    for (int i = 0; i < MOUDLE_COUNT; i++)
    {
      // The speed depends on the destination slot, and every slot hits one branch: slots 2 and 3
      // move at 15, slots 1 and 4 at 5, and slot 0 at 3. The value carried over from the previous
      // iteration is therefore always overwritten.
      int index = (i + currentIndex) % MOUDLE_COUNT;

      if (index == (int)LauncherModule.musics || index == (int)LauncherModule.pictures)
        speed = 15.0f;

      if (index == (int)LauncherModule.games || index == (int)LauncherModule.apps)
        speed = 5.0f;

      if (index == 0)
        speed = 3.0f;

      GameObject obj = moduleList[i];
      if (obj != null)
      {
        SetObjMovePositonAndTarget(obj, targetPosition[index], targetRotation[index], speed);
      }
    }
  }

  //设置移动
  private void SetObjMovePositonAndTarget(GameObject obj, Vector3 targetPosition, Vector3 targetRotation, float speed)
  {
    if (obj == null)
      return;
    // Every module must carry an ObjMove component. Setting isPlay starts the move toward the new
    // pose.
    ObjMove moveForButton = obj.GetComponent<ObjMove>();
    moveForButton.targetPosition = targetPosition;
    moveForButton.targetRotation = targetRotation;
    moveForButton.speed = speed;
    moveForButton.isPlay = true;
  }

  public override void HandlePickUp()
  {
    // Picking is disabled in the turntable layout.
    if (currentModuleType == ModuleType.Turntable)
      return;

    //射线检测
    GameObject obj = Pickup.PickupObjectWithTag(Camera.main, cursorPosition, TAG);
    // If the ray hits nothing, the previously picked object is restored to its normal style, and
    // currentPickUpObj becomes null below.
    if (obj == null)
    {
      if (obj != currentPickUpObj)
      {
        //复原
        ChangePickUpStyle(currentPickUpObj, false);
      }
    }
    else if (obj != currentPickUpObj)
    {
      //放大
      ChangePickUpStyle(obj, true);

      //复原
      if (currentPickUpObj) ChangePickUpStyle(currentPickUpObj, false);
    }

    currentPickUpObj = obj;
  }

  //改变拾取状态
  private void ChangePickUpStyle(GameObject obj, bool selected)
  {
    if (obj == null)
      return;

    //修改尺寸
    Vector3 scale = selected ? new Vector3(1.4f, 1.4f, 1.4f) : new Vector3(1.0771f, 1.5189f, 1.0573f);

    //修改材质贴图
    string path = "Home/ModuleTexture/" + obj.name;
    path += selected ? "_c" : string.Empty;
    // The loaded texture only serves as a check: the scale changes only when the matching plain or
    // "_c" texture exists in Resources and the object has a Renderer.
    Texture texture = Resources.Load(path) as Texture;
    if (texture != null && obj.GetComponent<Renderer>() != null)
    {
      //缩放
      obj.transform.localScale = scale;
    }
  }

  //转盘布局和平铺布局模式下分别所做的操作
  public void SwitchModuleType()
  {
    currentModuleType = currentModuleType == ModuleType.Tile ? ModuleType.Turntable : ModuleType.Tile;
    //转盘布局时显示，平铺布局时隐藏
    GameObject[] objs = GameObject.FindGameObjectsWithTag("Turntable");
    // This is true in the turntable layout, so renderers tagged Turntable are shown there and
    // hidden in the tile layout.
    bool selected = currentModuleType == ModuleType.Tile ? false : true;

    foreach (GameObject obj in objs)
    {
      if (obj.GetComponent<Renderer>() != null)
      {
        obj.GetComponent<Renderer>().enabled = selected;
      }
    }

    //改变目标位置、目标角度
    switch (currentModuleType)
    {
      case ModuleType.Turntable:
        targetPosition = turntablePositionList;
        targetRotation = turntableRotationList;
        break;
      case ModuleType.Tile:
        targetPosition = tilePositionList;
        targetRotation = tileRotationList;
        break;
      default:
        targetPosition = turntablePositionList;
        targetRotation = turntableRotationList;
        break;
    }

    //动画播放
    SwithModuleTypeAnimation();
  }

  public void ItemMove(Direction direction)
  {
    // The ring does not rotate in the tile layout.
    if (currentModuleType == ModuleType.Tile)
      return;

    switch (direction)
    {
      case Direction.Left:
        currentIndex++;
        break;
      case Direction.Right:
        currentIndex--;
        break;
      default:
        currentIndex++;
        break;
    }

    //当模块正向或逆向旋转-5后要回到1
    currentIndex = (currentIndex + MOUDLE_COUNT) % MOUDLE_COUNT;

    MoveModuleAnimation();
  }

  //当前选中的图标亮白
  private void ChangeTexture(int index, bool selected)
  {
    // The "_c" suffix picks the selected texture variant, loaded from Resources by the object
    // name.
    GameObject obj = moduleList[index];
    if (obj != null)
    {
      string newName = selected ? "_c" : string.Empty;
      string path = "Home/ModuleTexture/" + obj.name + newName;
      Texture texture = (Texture)Resources.Load(path);
      obj.GetComponent<Renderer>().material.mainTexture = texture;
    }
  }

  public override void HandleTouchEvent()
  {
    // Only single-finger touches are handled, and they act on release.
    if (Input.touchCount != 1)
      return;

    Touch touch = Input.GetTouch(0);
    if (touch.phase == TouchPhase.Ended)
    {
      // A tap in the top-left quarter recenters the Cardboard view, one in the bottom-left quarter
      // turns the ring left, and any tap in the right half turns it right.
      if (touch.position.x < Screen.width / 2f)
      {
        if (touch.position.y > Screen.height / 2f)
        {
          Cardboard.SDK.Recenter();
        }
        else
        {
          ItemMove(Direction.Left);
        }
      }
      else
      {
        ItemMove(Direction.Right);
      }
    }
  }

  public void HandleJoystickEvent()
  {
    int vertical = 0;
    int horizontal = 0;
    if (!string.IsNullOrEmpty(verticalAxisName))
    {
      vertical += GetDirection(verticalAxisName);
    }
    if (!string.IsNullOrEmpty(horizontalAxisName))
    {
      horizontal += GetDirection(horizontalAxisName);
    }

    if (vertical != 0)
    {
    }
    if (horizontal != 0)
    {
      // A positive axis value maps to Right (1) and a negative one to Left (0).
      Direction direction = (Direction)(horizontal > 0 ? 1 : 0);
      //转动物品
      ItemMove(direction);
    }
    //回中，锁视角
    if (VelbebexInput.GetKeyDown(PicoKeyCode.RECENTER))
    {
      VelbebexInput.Recenter();
    }
    if (VelbebexInput.GetKeyDown(PicoKeyCode.LOCKSCREEN))
    {
      VelbebexInput.LockScreen();
    }
  }

  private void ModuleClick(GameObject obj)
  {
    string moduleName = obj.name;

    //进入子模块
    LoadModule(moduleName);
  }

  private void LoadModule(string moduleName)
  {
    // The module's object name is passed as the argument to the Android activity.
    PicoUnityActivity.CallObjectMethod("startActivityForUnity", moduleName);
	Debug.Log(moduleName);
  }

  /// <summary>
  /// This is static, so it is shared by both axes and by every instance. Once any axis fires, all
  /// axis input is ignored for 0.25 seconds.
  /// </summary>
  private static float mNextEvent;

  int GetDirection(string axis)
  {
    float time = RealTime.time;

    // Example: a value of 0.8 at time 10 returns 1 and blocks input until 10.25. Values between
    // -0.75 and 0.75 return 0 and leave the timer unchanged.
    if (mNextEvent < time && !string.IsNullOrEmpty(axis))
    {
      float val = Input.GetAxis(axis);

      if (val > 0.75f)
      {
        mNextEvent = time + 0.25f;
        return 1;
      }
      else if (val < -0.75f)
      {
        mNextEvent = time + 0.25f;
        return -1;
      }
    }
    return 0;
  }

}
