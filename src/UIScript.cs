/*
 * Runs one level's HUD and dialogs: it spawns the car chosen in vehicle selection, counts the
 * level timer down, and saves progress and score on success. Dialogs pause play through
 * Time.timeScale, and the matching buttons set it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class UIScript : MonoBehaviour {
	public int score;
	public GameObject btn_pause,objective,dia_pause,dia_success,dia_failed,bustedDia,RewardDiaA,RewardDiaB;
	public int totalCars,cur_cars;
	public GameObject[] Players;
	public int playerCurIndex;
	public GameObject loadingScreenBG;
	public int rewardScore;
	public Text timerText;
	private float startTime;
	public Text totalScore,totalScore2;
	public float levelTime;
	public GameObject silver,gold,bronze;
	void Start()
	{
		// VehicleSelection.Select writes this index; the same index picks the car the camera
		// follows and whose CarDamager score Update shows.
		playerCurIndex=PlayerPrefs.GetInt ("SelectedCar");
		Players [playerCurIndex].gameObject.SetActive (true);
		GameObject.Find ("RCCMainCamera").gameObject.GetComponent<RCC_Camera> ().playerCar = Players [playerCurIndex].gameObject.transform;
		loadingScreenBG.SetActive (false);
		bustedDia.SetActive (false);
		dia_failed.SetActive (false);
		objective.SetActive (true);
		// Play starts frozen behind the objective dialog until BtnOk sets the time scale back to
		// 1.
		Time.timeScale = 0;
	}

	// Update is called once per frame
	void Update () {
        if(ControlFreak2.CF2Input.GetKeyDown(KeyCode.Escape) && objective.activeSelf)
        {
            BtnOk();
        }
		// Time.deltaTime is 0 while the time scale is 0, so the timer stops under any pausing
		// dialog.
		levelTime -= Time.deltaTime;
		if (levelTime < 1) {
			Dia_Failed ();
		}
		// Casting truncates, so 9.7 seconds left shows as "9".
		timerText.text = ((int)levelTime).ToString ();



		totalScore.text = PlayerPrefs.GetInt ("TotalScore").ToString();
		totalScore2.text = Players [playerCurIndex].gameObject.GetComponent<CarDamager> ().score.ToString ();
	}
	public void Dia_Success()
	{
		// Saves buildIndex minus 3 as the highest unlocked level and only ever raises it; at build
		// index 5 it stores 2, which LevelSelection reads to enable buttons 0 to 2.
		if(PlayerPrefs.GetInt("LockLevels")<(SceneManager.GetActiveScene().buildIndex-3))
		{
			PlayerPrefs.SetInt ("LockLevels",SceneManager.GetActiveScene().buildIndex-3);
		}

		btn_pause.SetActive (false);

		dia_success.SetActive (true);
		PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + score);
		Time.timeScale = 0;
	}
	public void Dia_Failed()
	{
		Time.timeScale = 0;
		dia_failed.SetActive (true);
	}
	public void Dia_Paused()
	{
		Time.timeScale = 0;
		dia_pause.SetActive (true);
	}
	public void Btn_MainMenu()
	{
		LoadTheLevel (3);
	}
	public void Btn_Paused()
	{
		Dia_Paused ();
	}
	public void Btn_Restart ()
	{
		Time.timeScale = 1;
		LoadTheLevel (SceneManager.GetActiveScene ().buildIndex);
	}
	public void Btn_Resume()
	{
		Time.timeScale = 1;
		dia_pause.SetActive (false);
	}
	public void Btn_Next()
	{
		Time.timeScale = 1;
		LoadTheLevel (3);
	}
	public void BtnOk()
	{
		Time.timeScale = 1;
		objective.SetActive (false);
	}
	public void BtnLevels()
	{
		LoadTheLevel (3);
	}
	public void LoadTheLevel(int buildIndex)
	{
		loadingScreenBG.gameObject.SetActive (true);
		SceneManager.LoadScene (buildIndex);
	}
	public void ShowBusted()
	{
		bustedDia.SetActive (true);
		// Invoke runs on scaled time, so with the time scale at 0 the hide waits until play
		// resumes.
		Invoke ("HideBusted",1.5f);
	}
	void HideBusted()
	{
		bustedDia.SetActive (false);

	}
	public void ShowGameOver()
	{
		dia_failed.SetActive (true);
		Invoke ("HideGameOver",3f);
	}
	public void HideGameOver()
	{
		dia_failed.SetActive (false);

	}
	public void showReward()
	{
		RewardDiaA.SetActive (true);
	}

}
