/*
 * Holds a module's integer id, its string No, name, description and APK name, plus a GameObject
 * reference. The GameObject property and the public gameObject field read and write the same
 * storage, so a change through either one shows through both.
 */
using UnityEngine;

public class Module {

	private int id;
	private string no;
    private string moduleName;
	private string description;
	private string apkName;
	public GameObject gameObject;
	public Module ()
	{
	}
	
	public int Id{ set { id = value; } get { return id; } }
	public string No{ set { no = value; } get { return no; } }
	public string ModuleName{ set { moduleName = value; } get { return moduleName; } }
	public string Description{ set { description = value; } get { return description; } }
	public string ApkName{ set { apkName = value; } get { return apkName; } }

	public GameObject GameObject{ set { gameObject = value; } get { return gameObject; } }

	

}
