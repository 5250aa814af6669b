/*
 * Returns one shared component of type T: one already in the scene, or a new one on a GameObject
 * kept across scene loads. Returns null once the application is quitting.
 */
using UnityEngine;

public class SingletonForInstance<T> : MonoBehaviour where T : MonoBehaviour 
{
	private static T _instance;
	private static object _lock = new object();
	
	public static T Instance
	{
		get
		{
			if (applicationIsQuitting)
			{
				return null;
			}
			lock(_lock)
			{
				if (null == _instance)
				{
					_instance = (T)FindObjectOfType(typeof(T));
					// When several T exist, the first one found is kept, and no new object is
					// created.
					if (FindObjectsOfType(typeof(T)).Length > 1)
					{
						return _instance;
					}
					if (null == _instance)
					{
						GameObject singleton = new GameObject();
						_instance = singleton.AddComponent<T>();
						singleton.name = "(singleton)" + typeof(T).ToString();
						DontDestroyOnLoad(singleton);
					}
				}
				return _instance;
			}
		}
	}
	
	private static bool applicationIsQuitting = false;
	
	public void OnApplicationQuit()
	{
		applicationIsQuitting = true;
	}
}
