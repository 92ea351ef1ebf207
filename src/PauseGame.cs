using UnityEngine;

public class PauseGame : MonoBehaviour
{
    public GameObject PausePanel;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void TaskOnClick()
	{
        // Nothing here resets timeScale, so the game stays frozen until other code sets it back.
        Time.timeScale = 0; // timescale to 0, stops score, stops spawning of new cars, restricts movements
        PausePanel.SetActive(true);
    }
}
