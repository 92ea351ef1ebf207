/*
 * Empty Start and Update; the component does nothing once attached.
 */
using UnityEngine;

public class Remaining : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
