using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Frame hook for code that is not a MonoBehaviour (Net's send queue): raises UpdateEvent each
/// frame and runs an Action after a delay. Instance makes the object on first use; it outlives
/// scene loads.
/// </summary>
public class GameHelper : MonoBehaviour
{
	private static GameHelper _instance;

	public event Callback UpdateEvent;

	public static GameHelper Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("GameHelper");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<GameHelper>();
			}
			return _instance;
		}
	}

	void Update()
	{
		if (UpdateEvent != null)
		{
			UpdateEvent();
		}
	}

	/// <summary>
	/// Runs action once, delay seconds from now.
	/// </summary>
	public void Invoke(Action action, float delay)
	{
		StartCoroutine(InvokeLater(action, delay));
	}

	private IEnumerator InvokeLater(Action action, float delay)
	{
		yield return new WaitForSeconds(delay);
		action();
	}
}
