/*
 * Unlocks level buttons from saved progress and shows an interstitial when the level selection
 * scene opens, rotating between ad networks on successive visits. Ad calls reach the AdmobAds
 * component through a GameObject tagged "Admob", which is found again on each use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LevelSelection : MonoBehaviour {
	private int unlockLevels;
	public GameObject[] Buttons;
	/// <summary>
	/// Static, so it keeps its value across scene loads and steps 0, 1, 2, 0 on each Start.
	/// </summary>
	public static int adsCounter;
	public GameObject loadingScreenBG;

	// Use this for initialization
	void Awake () {
		Time.timeScale = 1;
		unlockLevels = PlayerPrefs.GetInt ("LockLevels");
		// Clamps to the last button index, so a stored 7 with five buttons enables buttons 0 to 4.
		if (unlockLevels >= Buttons.Length) {
			unlockLevels = Buttons.Length - 1;
		}
		Debug.Log (unlockLevels);
		for (int i=0; i<=unlockLevels; i++) {
			Buttons [i].gameObject.GetComponent<Button> ().interactable = true;
		}
	}
	void Start(){		
		// On count 0, Unity Ads go first, then a loaded Admob interstitial; otherwise a Chartboost
		// interstitial is only cached, ready for the count 2 visit.
		if (adsCounter == 0) {
			adsCounter = 1;
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (!Advertisement.IsReady ()) {
				if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable ()) {
					GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
				} else {
					ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.locationFromName ("LevelSelection"));

				}
			}
			
		} else if (adsCounter == 1) {
			adsCounter = 2;
			GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
		} else if (adsCounter == 2) {
			adsCounter = 0;
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.locationFromName("LevelSelection"));
		}

	}
	public void LoadLevel(int buildIndex){
		loadingScreenBG.gameObject.SetActive (true);
		SceneManager.LoadScene (buildIndex);
	}
    /// <summary>
    /// Uses the same fallback chain as Start's first case, but shows Chartboost instead of caching
    /// it, then loads scene 2 whatever was shown.
    /// </summary>
    public void BckBtn(){
        if (Advertisement.IsReady ()) {
            Advertisement.Show ();
        } else if (!Advertisement.IsReady ()) {
            if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable ()) {
                GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
            } else {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.locationFromName("LevelSelection"));
            }
        }
        loadingScreenBG.gameObject.SetActive(true);
        SceneManager.LoadScene(2);
    }
}
