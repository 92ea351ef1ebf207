using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
	private void Awake()
	{
		this.text = base.GetComponent<Text>();// so that the local 'text' text variable is in the local object
		// score is static and shared by all instances. Each instance resets it in Awake, when it
		// loads.
		ScoreManager.score = 0;
	}

	private void Start()
	{
	}

	private void Update()
	{
		this.text.text = "Score: " + ScoreManager.score;
	}

	public static int score;

	public Text text;
}
