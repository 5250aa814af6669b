/*
 * Holds a name, a package name and an icon texture. Each is read and written through a property
 * with no checks.
 */
using UnityEngine;

public class Apk {
	private string name;
	private string packageName;
	private Texture2D icon;

	public Apk ()
	{
	}

	public string Name{ set { name = value; } get { return name; } }
	public string PackageName{ set { packageName = value; } get { return packageName; } }
	public Texture2D Icon{ set { icon = value; } get { return icon; } }

}
