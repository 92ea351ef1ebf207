/*
 * Lets the player browse cars, buy them with saved score and pick one for the next scene. Next and
 * Back only move an index; each frame, Update wraps it, refreshes the price text and buttons from
 * PlayerPrefs and shows the matching car.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehicleSelection : MonoBehaviour {
	public Transform[] cars;
	private int carIndex;
	public float speed = 2.5f;
	/// <summary>
	/// Indexed like cars; a price of 0 means the car needs no unlocking.
	/// </summary>
	public int[] prices;
	public GameObject unlockbtn,lockBtn;
	private int currCarPrice;
	public Text price,price2,TotalEarning;
	public GameObject selectbtn,cashDialog,loadingScreenBG;
	private AsyncOperation ao;
	// Use this for initialization
	void Start () {
		Time.timeScale=1;
		cashDialog.SetActive (false);
		PlayerPrefs.SetInt ("FirstTime", 1);
	}
	
	// Update is called once per frame
	void Update () {
		TotalEarning.text = PlayerPrefs.GetInt ("TotalScore").ToString ();
		// Wrapping handles a single step past either end: Back from 0 gives the last car, and Next
		// from the last gives 0.
		if (carIndex < 0) {
			carIndex = cars.Length-1;
		}
		if (carIndex == cars.Length) 
		{
			carIndex = 0;
		}
		// A car counts as owned when its price is 0 or "Unlocked"+carIndex holds carIndex itself.
		if (currCarPrice == 0 || PlayerPrefs.GetInt ("Unlocked" + carIndex) == carIndex) {
			price.text=" ";
			price2.text=" ";
		} else {
			price2.text="Unlock At";
			price.text = currCarPrice.ToString()+" xp";
		}
		currCarPrice = prices [carIndex];
		if (currCarPrice == 0||PlayerPrefs.GetInt("Unlocked"+carIndex)==carIndex) {
			unlockbtn.SetActive (false);
			lockBtn.SetActive (false);
			selectbtn.SetActive (true);
		} else
		{
			lockBtn.SetActive (true);
			unlockbtn.SetActive (true);
			selectbtn.SetActive (false);
		};

		ActiveCars (carIndex);  
	}


	public void Next()
	{
		carIndex = carIndex + 1;
	}
	public void Back()
	{
		carIndex = carIndex - 1;
	}

	public void Unlock()
	{
		// Needs strictly more score than the price; on purchase the score is reduced and the car's
		// key is set to its own index, which Update reads as owned.
		if(PlayerPrefs.GetInt("TotalScore")>currCarPrice)
		{
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore")-currCarPrice);
			PlayerPrefs.SetInt ("Unlocked" + carIndex, carIndex);
			PlayerPrefs.SetInt("unlockedLevels",0);
		}
		else
		{
			cashDialog.SetActive (true);
		}
	}
	public void Ok()
	{
		cashDialog.SetActive (false);
	}
	public void Select()
	{
		loadingScreenBG.gameObject.SetActive (true);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex+1);
		// This still runs, because SceneManager.LoadScene finishes the switch on a later frame;
		// UIScript reads this key to spawn the car.
		PlayerPrefs.SetInt ("SelectedCar",carIndex);

	}
	public void PreviousLevel()
	{
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex-1);
	}
	void ActiveCars (int j)
	{
		for (int y = 0; y<cars.Length; y++) 
		{
			if (y == j) {
				cars [y].gameObject.SetActive (true);
			} else {
				cars [y].gameObject.SetActive (false);
			}

		}
	}
}
