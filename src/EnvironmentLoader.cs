/*
 * On Awake, spawns a copy of the environment object at its own position and rotation.
 */
using System;
using UnityEngine;

public class EnvironmentLoader : MonoBehaviour
{
	private void Awake()
	{
		UnityEngine.Object.Instantiate<GameObject>(this.environment, this.environment.transform.position, this.environment.transform.rotation);
	}

	public GameObject environment;
}
