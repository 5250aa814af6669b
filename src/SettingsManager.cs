/*
 * Runs the settings screen as a BaseManager. Active shows and enables every renderer and collider
 * tagged "Settings" and deactivates the launcher's module manager, and Inactive does the reverse.
 * Each frame the TAG-tagged object under the screen centre is highlighted red and the previous one
 * is reset to black. An OK from a touch, the C key or KeyDown then acts on the highlighted object
 * by its name.
 */
using UnityEngine;

public class SettingsManager : BaseManager
{
	/// <summary>
	/// Start calls only Init, so Update stays idle until Active runs, unless isActive is set in the
	/// inspector. The Menu check in HandleTouchEvent runs only once the screen is active, so
	/// KeyDown("MENU") is one way to open it.
	/// </summary>
	void Start()
	{
		Init ();
	}
	
	void Update ()
    {


		if (!isActive){
			return;
		}

		if (isPickUp) {
			HandlePickUp ();
		}
		
		HandleTouchEvent ();

        HandleKeyBoardEvent();




	}

	void OnGUI(){
       
	}

	override public void Init()
	{
		base.Init ();
		// The pick point is fixed at the screen centre, for example (960, 540) on a 1920x1080
		// screen, computed with integer division.
		cursorPosition = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
	}

	override public void Active()
	{
		base.Active ();
		GameObject[] camGoes = GameObject.FindGameObjectsWithTag ("Settings");
		foreach (GameObject go in camGoes) {
			if(go.GetComponent<Renderer>()!=null){
				go.GetComponent<Renderer>().enabled = true;
			}
			if(go.GetComponent<Collider>()!=null){
				go.GetComponent<Collider>().enabled = true;			
			}
		}

		var moduleObj = GameObject.Find ("ModuleManager");
		if (moduleObj != null) {
			
			// The component is looked up by the name "ModuleManager" and cast, so it must be a
			// LauncherModuleManager.
			var module = moduleObj.GetComponent ("ModuleManager");
			
			if(module != null){
				
				var m = module as LauncherModuleManager;
				m.Inactive();
			}
		}
	}
	
	override public void Inactive()
	{
		base.Inactive ();
		GameObject[] camGoes = GameObject.FindGameObjectsWithTag ("Settings");
		foreach (GameObject go in camGoes) {
			if(go.GetComponent<Renderer>()!=null){
				go.GetComponent<Renderer>().enabled = false;
			}
			if(go.GetComponent<Collider>()!=null){
				go.GetComponent<Collider>().enabled = false;			
			}
		}

		var moduleObj = GameObject.Find ("ModuleManager");
		if (moduleObj != null) {
			
			var module = moduleObj.GetComponent ("ModuleManager");
			
			if(module != null){
				
				var m = module as LauncherModuleManager;
				m.Active();
			}
		}
	}


	override public void HandlePickUp ()
    {
		// Trace: if nothing is picked, the previous label turns black. If a new object is picked,
		// its label turns red and the old one black. If the same object is picked, nothing
		// changes. Labels are found at TAG + "/txt_" + name, such as "Settings/txt_Wifi".
		GameObject go = Pickup.PickupObjectWithTag (Camera.main, cursorPosition, TAG);
		if(go == null){
			if(currentPickUpObj != null){
				string objName=TAG+"/txt_"+currentPickUpObj.name;
				ChangePickUpStyle(objName,Color.black);	
			}
		}else{
			if(go != currentPickUpObj){
				string objName=TAG+"/txt_"+go.name;
				ChangePickUpStyle(objName,Color.red);
				if(currentPickUpObj != null)
				{
					objName=TAG+"/txt_"+currentPickUpObj.name;
					ChangePickUpStyle(objName,Color.black);
				}
			}
		}
		// This is updated every frame, including to null, and HandleOkKeyDown uses it to decide
		// what OK applies to.
		currentPickUpObj = go;
	}
	
	override public void HandleTouchEvent ()
    {
        if (Input.GetKeyDown(KeyCode.Menu))
        {
            Active();
        }

        // Only the end of a single-finger touch counts as OK. Touches with more fingers are
        // ignored.
        if (Input.touchCount != 1) return;

        if (Input.GetTouch(0).phase == TouchPhase.Ended)
        {
            HandleOkKeyDown();
        }

	}

    void HandleKeyBoardEvent()
    {

        if (Input.GetKeyDown(KeyCode.C))
        {
            HandleOkKeyDown();
        }
    }


	void ChangePickUpStyle(string objName,Color color)
	{
		GameObject altarObj = GameObject.Find (objName);
		
		if (altarObj != null) {
			EasyFontTextMesh  easyFont =  altarObj.GetComponent<EasyFontTextMesh>();
			
			if (easyFont != null) {
				easyFont.Text = easyFont.Text;
				easyFont.FontColorTop =color;
			}
		}
	}

	

	void HandleOkKeyDown()
	{
        if (currentPickUpObj != null)
        {
            // Actions are chosen by object name. Each wrapper is created fresh because it keeps no
            // state of its own and reads the cached values in Data.
            switch (currentPickUpObj.name)
            {
                case "Back":

                    Inactive();
                    break;

				case "HomeType":

				   HomeType();
					break;

                case "Wifi":

                    AndroidWifi wifi = new AndroidWifi();
                    wifi.Switch();
                    break;
                case "Brightness":

                    AndroidBrightness brightness = new AndroidBrightness();
                    brightness.Switch();
                    break;
				case "Bluetooth":
					
					AndroidBluetooth bluetooth = new AndroidBluetooth();
					bluetooth.Switch();
					break;
                default:
                    break;
            }
        }
	}

	void HomeType ()
	{	
		var moduleObj = GameObject.Find ("ModuleManager");
		if (moduleObj != null) {

			var module = moduleObj.GetComponent ("ModuleManager");

			if(module != null){

				var m = module as LauncherModuleManager;
				m.SwitchModuleType();
			}
		}

	}
	

	
	/// <summary>
	/// KeyDown does not check isActive, so "MENU" can open the screen while Update is idle.
	/// </summary>
	override public void KeyDown(string keyCode){
		
		switch (keyCode) {
		case "OK":
			HandleOkKeyDown();
			break;
		case "BACK":
			Inactive ();
			break;
		case "MENU":
			Active ();
			break;
		default:
			break;
		}
	}
	
}
