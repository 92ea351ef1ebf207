/*
 * Plays the two levels with Program's command words (load, wait, hit, key, click) and checks what
 * the game scripts leave behind: the shown objects, label texts, PlayerPrefs and the time scale.
 * LevelTests covers score, health, busting, winning, the level clock, pausing and restarting.
 * EnvironmentTests covers the helper scripts that Scenes.Level places: the prefab copy, the follow
 * camera, and the timed activator and destructor. A wait runs frames of 0.02 s whose game time is
 * scaled by Time.timeScale, so while the scale is 0 no timer moves.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Looked up again on each read, because a scene load replaces the canvas and its UIScript.
	/// </summary>
	static UIScript UI
	{
		get { return GameObject.Find("UICanvas").GetComponent<UIScript>(); }
	}

	[Fact]
	public void Start_ActivatesTheSelectedCarAndFreezesTimeBehindTheObjective()
	{
		PlayerPrefs.SetInt("SelectedCar", 1);
		// load 4 builds Level1 at once, and the wait then runs 50 frames, the first of which calls
		// Start.
		Run("load 4", "wait 1");
		Assert.True(Shown("Muscle"));
		Assert.False(Shown("Cruiser"));
		Assert.Same(GameObject.Find("Muscle").transform, GameObject.Find("RCCMainCamera").GetComponent<RCC_Camera>().playerCar);
		Assert.True(Shown("Objective"));
		Assert.Equal("89", Text("TimeText"));
		// A pressed key reads as down only during the next frame, because Engine.Frame clears keys
		// at its end, so one 0.02 s frame is enough.
		Run("key Escape", "wait 0.02");
		Assert.False(Shown("Objective"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Ramming_AddsFourToTheScoreAndToTheTotal()
	{
		StartLevel(4);
		Ram("Enemy1", 2);
		// Two rams at four points each give 8.
		Assert.Equal("Score: 8", Text("ScoreLabel"));
		Ram("Enemy1", 1);
		Assert.Equal(12, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal("12", Text("TotalScore"));
		Assert.Equal("12", Text("LevelScore"));
		Assert.Equal("Score: 12", Text("ScoreLabel"));
	}

	[Fact]
	public void Ramming_CountsNoHitWithinASecondOfTheLast()
	{
		StartLevel(4);
		// The waits are 55, 25 and 5 frames. The first two hits are 1.1 s apart and count, but the
		// third comes 0.5 s after the second and does not. Two hits of 40 take the enemy's health
		// from 100 to 20.
		Run("hit Cruiser Enemy1", "wait 1.1", "hit Cruiser Enemy1", "wait 0.5", "hit Cruiser Enemy1", "wait 0.1");
		Assert.Equal("8", Text("LevelScore"));
		Assert.Equal(20f, GameObject.Find("Enemy1").GetComponent<CarHealth>().cur_Health);
	}

	[Fact]
	public void Busting_StopsUntagsAndCountsTheCarOnce()
	{
		StartLevel(4);
		Ram("Enemy1", 1);
		// After one 40-point hit the bar's scale is 60 / 100 = 0.6; two more hits go past zero,
		// and the bar then reads 0.
		Assert.Equal(0.6f, GameObject.Find("HealthBar1").transform.localScale.x, 3);
		Ram("Enemy1", 2);
		GameObject enemy = GameObject.Find("Enemy1");
		Assert.Equal(0f, GameObject.Find("HealthBar1").transform.localScale.x);
		Assert.False(enemy.GetComponent<RCC_AICarController>().enabled);
		Assert.False(enemy.transform.FindChild("red-arrow-left-png-6").gameObject.activeSelf);
		Assert.Equal("Untagged", enemy.tag);
		Assert.True(Shown("BustedDialog"));
		Assert.Equal(1, UI.cur_cars);
		// The ram on the busted car changes neither the score, still 12 from three counted hits,
		// nor cur_cars.
		Ram("Enemy1", 1);
		Assert.False(Shown("BustedDialog"));
		Assert.Equal("12", Text("LevelScore"));
		Assert.Equal(1, UI.cur_cars);
	}

	[Fact]
	public void BustingEveryEnemy_WinsOnceAndUnlocksTheNextLevel()
	{
		StartLevel(4);
		Ram("Enemy1", 3);
		Ram("Enemy2", 3);
		Assert.True(Shown("SuccessDialog"));
		Assert.False(Shown("BtnPause"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("LockLevels"));
		// Six counted hits at four points each give 24, plus the score of 50 set on UIScript in
		// Scenes.Level.
		Assert.Equal(24 + 50, PlayerPrefs.GetInt("TotalScore"));
		Run("click UICanvas Btn_Next");
		Assert.True(Shown("Loading"));
		// The load asked for by Btn_Next happens at the end of this frame, giving scene 3,
		// LevelSelection.
		Run("wait 0.02");
		Assert.Equal(3, Scene);
	}

	[Fact]
	public void Success_NeverLowersLockLevels()
	{
		// Level1's win would store 1, but the stored 2 must stay.
		PlayerPrefs.SetInt("LockLevels", 2);
		StartLevel(4);
		Run("click UICanvas Dia_Success");
		Assert.Equal(2, PlayerPrefs.GetInt("LockLevels"));
	}

	[Fact]
	public void LevelClock_CountsDownWhileTimeRunsAndFailsBelowOne()
	{
		StartLevel(4);
		Run("wait 10");
		Assert.Equal("79", Text("TimeText"));
		// While paused the time scale is 0, so five seconds of frames leave the clock where it
		// was.
		Run("click UICanvas Btn_Paused", "wait 5");
		Assert.Equal("79", Text("TimeText"));
		// 10 + 78.9 game seconds leave the dialog hidden, and 0.2 s more shows it.
		Run("click UICanvas Btn_Resume", "wait 78.9");
		Assert.False(Shown("FailedDialog"));
		Run("wait 0.2");
		Assert.True(Shown("FailedDialog"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void PauseResumeAndRestart()
	{
		StartLevel(4);
		Run("hit Cruiser Enemy1", "click BtnPause TaskOnClick", "key Escape", "wait 0.02");
		Assert.True(Shown("PauseDialog"));
		Assert.Equal(0f, Time.timeScale);
		Run("click UICanvas Btn_Resume");
		Assert.False(Shown("PauseDialog"));
		Assert.Equal(1f, Time.timeScale);
		Run("click UICanvas Btn_Paused", "click UICanvas Btn_Restart", "wait 0.04");
		Assert.Equal(4, Scene);
		Assert.True(Shown("Objective"));
		Assert.Equal("Score: 0", Text("ScoreLabel"));
		Assert.Equal("0", Text("LevelScore"));
	}

	[Fact]
	public void Timer_ShowsGameTimeAndTheGameOverFromOneMinute()
	{
		StartLevel(5);
		Run("wait 59.9");
		// Level2's clock counts up in minutes and seconds without padding the seconds: 59.9 s
		// shows 0:59.90 and 60.1 s shows 1:0.10.
		Assert.Equal("0:59.90", Text("Clock"));
		Assert.False(Shown("FailedDialog"));
		Run("wait 0.2");
		Assert.Equal("1:0.10", Text("Clock"));
		Assert.True(Shown("FailedDialog"));
		Run("click UICanvas Btn_Paused", "wait 5");
		Assert.Equal("1:0.10", Text("Clock"));
		Run("click UICanvas Btn_Resume", "wait 3.5");
		Assert.False(Shown("FailedDialog"));
	}

	[Fact]
	public void ShowReward_ShowsRewardA()
	{
		StartLevel(4);
		Run("click UICanvas showReward");
		Assert.True(Shown("RewardA"));
	}

	[Fact]
	public void BeingHitByThePlayerTwice_UnparentsTheCameraInside()
	{
		StartLevel(4);
		Transform camera = GameObject.Find("RCCMainCamera").transform;
		// Hits from Enemy2 leave the camera inside Enemy1; only the second hit from a player car
		// unparents it.
		Run("hit Enemy2 Enemy1", "hit Enemy2 Enemy1", "hit Cruiser Enemy1");
		Assert.Same(GameObject.Find("Enemy1").transform, camera.parent);
		Run("hit Cruiser Enemy1");
		Assert.Null(camera.parent);
	}
}

public class EnvironmentTests : Play
{
	[Fact]
	public void EnvironmentLoader_PlacesACopyOfThePrefabWhereThePrefabStands()
	{
		Run("load 4");
		Transform city = GameObject.Find("City(Clone)").transform;
		Assert.Equal("(0.00, -1.00, 50.00)", city.position.ToString());
		Assert.Equal(45f, city.eulerAngles.y);
		Assert.NotNull(city.FindChild("Buildings"));
		// City itself was taken out of the scene by Engine.Prefab, so only the clone is found.
		Assert.False(Shown("City"));
	}

	[Fact]
	public void SmoothFollow_SettlesBehindTheTargetAndStaysWithoutOne()
	{
		StartLevel(4);
		Run("wait 10");
		Transform camera = GameObject.Find("FollowCamera").transform;
		// (0, 5, 20) is Enemy1's position (10, 0, 20) moved 10 back along its yaw-90 facing, the
		// +x axis, and 5 up.
		Assert.Equal("(0.00, 5.00, 20.00)", camera.position.ToString());
		Assert.Equal(90f, camera.eulerAngles.y, 2);
		GameObject target = GameObject.Find("Enemy1");
		// The destroy takes effect at the end of the next frame, and moving the dead object
		// afterwards must not pull the camera along.
		Object.Destroy(target);
		Run("wait 0.02");
		target.transform.position = new Vector3(50f, 0f, 0f);
		Run("wait 1");
		Assert.Equal("(0.00, 5.00, 20.00)", camera.position.ToString());
	}

	[Fact]
	public void TimedActivator_ActsOnEachEntryAfterItsDelayInGameTime()
	{
		// While the objective freezes time, three seconds pass no delay. After BtnOk, Fire shows
		// between 1.9 s and 2.1 s, Wreck is gone by 4.1 s, and Fire is hidden again by 6.1 s.
		Run("load 4", "wait 3");
		Assert.False(Shown("Fire"));
		Run("click UICanvas BtnOk", "wait 1.9");
		Assert.False(Shown("Fire"));
		Run("wait 0.2");
		Assert.True(Shown("Fire"));
		Run("wait 2");
		Assert.False(Shown("Wreck"));
		Run("wait 2");
		Assert.False(Shown("Fire"));
	}

	[Fact]
	public void TimedActivator_ReloadsTheLevelAfterItsDelay()
	{
		StartLevel(5);
		// The ReloadLevel entry at 65 s rebuilds the scene, so the objective shows again and
		// Enemy1's health is back to 100.
		Run("hit Cruiser Enemy1", "wait 64.9");
		Assert.False(Shown("Objective"));
		Run("wait 0.2");
		Assert.True(Shown("Objective"));
		Assert.Equal(100f, GameObject.Find("Enemy1").GetComponent<CarHealth>().cur_Health);
	}

	[Fact]
	public void TimedDestructor_DestroysItsObjectAfterTheTimeOutLeavingItsChildren()
	{
		StartLevel(4);
		// The time-out is 5 s, and detaching the children lets Ember outlive Smoke.
		Run("wait 4.9");
		Assert.True(Shown("Smoke"));
		Run("wait 0.2");
		Assert.False(Shown("Smoke"));
		Assert.True(Shown("Ember"));
	}
}
