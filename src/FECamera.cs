/*
 * Stores the attached Camera in a static field on Awake so that other code can reach it through
 * GetCamera.
 */
using UnityEngine;

public class FECamera : MonoBehaviour {

	public static Camera hudCamera;

	private void Awake()
	{
		hudCamera = GetComponent<Camera>();
	}

	public static Camera GetCamera()
	{
		return hudCamera;
	}



}
