/*
 * Shows the time elapsed since Start as minutes:seconds text each frame, then calls Failed, which
 * asks the canvas UI to show game over once the minutes string reads "1". Finish, Reward and
 * RewardB test the same strings, and Update calls only Failed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	private void Start()
	{
		this.startTime = Time.time;
	}

	private void Update()
	{
		this.t = Time.time - this.startTime;
		// Integer division turns 75.4 seconds into "1", and the line below gives "15.40" from 75.4
		// % 60.
		this.minutes = ((int)this.t / 60).ToString();
		this.seconds = (this.t % 60f).ToString("f2");
		this.timerText.text = this.minutes + ":" + this.seconds;
		// This runs every frame, so ShowGameOver is called on each frame while minutes stays "1".
		this.Failed();
	}

	private void Finish()
	{
		if (this.minutes == "1")
		{
			Debug.Log("Platiunum");
		}
		else if (this.minutes == "1" && this.seconds == "30")
		{
			Debug.Log("GOLD");
		}
		else
		{
			Debug.Log("SILVER");
		}
	}

	private void Failed()
	{
		if (this.minutes == "1")
		{
			GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().ShowGameOver();// game fails at 1 minutes
		}
	}

	private void Reward()
	{
		if (this.minutes == "1" && GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().cur_cars == GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().totalCars)
		{
			GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().RewardDiaA.SetActive(true);
		}
	}

	private void RewardB()
	{
		if (this.minutes == "1" && this.seconds == "10" && GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().cur_cars == GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().totalCars)
		{
			GameObject.Find("Canvas").GetComponent<UIScript>().RewardDiaB.SetActive(true);
		}
	}

	public Text timerText;

	private float startTime;

	private float t;

	public string minutes;

	public string seconds;
}
