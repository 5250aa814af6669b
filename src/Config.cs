/*
 * Unity component that stores app name, version and language strings through plain properties,
 * with no defaults or checks.
 */
using UnityEngine;

public class Config :MonoBehaviour {

	private string appName;
	private string version;
	private string language;
	public Config ()
	{
		
	}
	
	public string AppName{ set { appName = value; } get { return appName; } }
	public string Version{ set { version = value; } get { return version; } }
	public string Language{ set { language = value; } get { return language; } }
	
	

}
