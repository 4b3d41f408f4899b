using UnityEngine;

/// <summary>
/// The T of the scene, else one made on a new GameObject on first use.
/// </summary>
public class EL_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T sInstance;
	public static T Instance
	{
		get
		{
			if (!sInstance)
			{
				new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return sInstance;
		}
	}

	void Awake()
	{
		sInstance = this as T;
	}
}
