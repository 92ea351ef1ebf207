/*
 * Component with empty Start and Update, so attaching it changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
