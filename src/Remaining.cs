using UnityEngine;

/// <summary>
/// Empty component. Attaching it adds no behaviour.
/// </summary>
public class Remaining : MonoBehaviour
{
	public Remaining()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
