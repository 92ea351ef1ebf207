// Stand-ins for the touch-input asset (ControlFreak2) and the car-physics asset (RCC_ classes): input hands on
// to the engine's keys; the cars' AI driving and the camera's motion are the asset's and are not rebuilt.
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Input.GetKeyDown(key);
		}
	}
}

public class RCC_AICarController : MonoBehaviour
{
}

public class RCC_Camera : MonoBehaviour
{
	public Transform playerCar;
}
