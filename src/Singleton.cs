using UnityEngine;

/// <summary>
/// One live instance of T: the one in the scene, else a new object with a T that is kept across
/// scene loads. Once the app is closing, Instance is null.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;
	
	protected static bool applicationIsQuitting = false;
	
	public static T Instance
	{
		get
		{
			if(applicationIsQuitting)
			{
				return null;
			}
			if(instance == null)
			{
				instance = FindObjectOfType<T>();
				
				if(instance == null)
				{
					GameObject singleton = new GameObject(typeof(T).Name);
					
					instance = singleton.AddComponent<T>();
					
					DontDestroyOnLoad(singleton);
				}
			}
			return instance;
		}
	}
}
