/*
 * Builds each of the game's five scenes in code and registers it with Engine by build index: a
 * main menu holding only the ad object, vehicle selection, level selection, and two levels made by
 * one Level method. Obj creates an object, and Add attaches a component and writes its fields by
 * name through reflection, pairing each name with the value after it. The builders run inside
 * Engine.Load, which holds Awake back until the whole scene exists, so every field set here is in
 * place before any script reads it.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Timed = UnityStandardAssets.Utility.TimedObjectActivator;

/// <summary>
/// The game's scenes, built in code as the scene files would be: the objects, their components and the
/// fields the scripts read, [SerializeField] private ones too, set by name as the engine's loader sets them.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// The menu's single object is tagged Admob and gets four ad unit ids, one for each
		// platform and ad kind.
		Engine.AddScene(1, "MainMenu", () => Add<AdmobAds>(Obj("AdmobAds", null, "Admob"), "androidBanner", "android-banner-unit", "iOSBanner", "ios-banner-unit", "androidInterstitial", "android-interstitial-unit", "iOSInterstitial", "ios-interstitial-unit"));
		Engine.AddScene(2, "VehicleSelection", VehicleSelection);
		Engine.AddScene(3, "LevelSelection", LevelSelection);
		// Level1 gives 90 s and no clock; Level2 gives 120 s and adds the counting clock and the
		// timed reload.
		Engine.AddScene(4, "Level1", () => Level(90f, false));
		Engine.AddScene(5, "Level2", () => Level(120f, true));
	}

	static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.SetActive(active);
		o.transform.SetParent(parent?.transform);
		return o;
	}

	static T Add<T>(GameObject o, params object[] fields) where T : Component, new()
	{
		T c = o.AddComponent<T>();
		for (int i = 0; i < fields.Length; i += 2)
		{
			// Fields come as name and value pairs. A misspelt name gives a null FieldInfo and so a
			// NullReferenceException, and a value of the wrong type gives an ArgumentException.
			// GetField on T does not find private fields declared in a base class.
			typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
		}
		return c;
	}

	static Text Label(string name, GameObject parent)
	{
		return Add<Text>(Obj(name, parent));
	}

	static GameObject Button(string name, GameObject parent, bool interactable = true)
	{
		return Add<Button>(Obj(name, parent), "interactable", interactable).gameObject;
	}

	static Timed.Entry Entry(GameObject target, Timed.Action action, float delay)
	{
		return new Timed.Entry { target = target, action = action, delay = delay };
	}

	static void VehicleSelection()
	{
		GameObject ui = Obj("VehicleSelection");
		// The cars are root objects, not under the UI, and prices pairs with them by index, so
		// Cruiser is free and Truck costs 200.
		Add<VehicleSelection>(ui, "cars", new[] { "Cruiser", "Muscle", "Truck" }.Select(n => Obj(n).transform).ToArray(), "prices", new[] { 0, 50, 200 },
			"unlockbtn", Button("UnlockBtn", ui), "lockBtn", Obj("LockIcon", ui), "price", Label("Price", ui), "price2", Label("Price2", ui), "TotalEarning", Label("TotalEarning", ui),
			"selectbtn", Button("SelectBtn", ui), "cashDialog", Obj("CashDialog", ui), "loadingScreenBG", Obj("Loading", ui, active: false));
	}

	static void LevelSelection()
	{
		GameObject ui = Obj("LevelSelection");
		// Both level buttons start out not interactable.
		Add<LevelSelection>(ui, "Buttons", new[] { Button("Level1Btn", ui, false), Button("Level2Btn", ui, false) }, "loadingScreenBG", Obj("Loading", ui, active: false));
	}

	/// <summary>A level: ram Enemy1 and Enemy2 until both are busted, before levelTime runs out.</summary>
	static void Level(float levelTime, bool timed)
	{
		GameObject canvas = Obj("UICanvas", null, "Canvas"), pausePanel = Obj("PauseDialog", canvas, active: false), pauseBtn = Button("BtnPause", canvas);
		// All three cars start inactive and tagged Player, so tag and name lookups miss them until
		// one is activated; their names match the vehicle selection list.
		GameObject[] players = new[] { "Cruiser", "Muscle", "Truck" }.Select(n => Obj(n, null, "Player", false)).ToArray();
		foreach (GameObject player in players)
		{
			// Each player car deals 40 damage per counted ram.
			Add<CarDamager>(player, "damage", 40f);
		}
		Add<PauseGame>(pauseBtn, "PausePanel", pausePanel);
		// totalCars matches the two enemies built below.
		Add<UIScript>(canvas, "btn_pause", pauseBtn, "objective", Obj("Objective", canvas), "dia_pause", pausePanel, "dia_success", Obj("SuccessDialog", canvas, active: false),
			"dia_failed", Obj("FailedDialog", canvas), "bustedDia", Obj("BustedDialog", canvas), "RewardDiaA", Obj("RewardA", canvas, active: false), "RewardDiaB", Obj("RewardB", canvas, active: false),
			"totalCars", 2, "Players", players, "loadingScreenBG", Obj("Loading", canvas), "timerText", Label("TimeText", canvas), "totalScore", Label("TotalScore", canvas),
			"totalScore2", Label("LevelScore", canvas), "levelTime", levelTime, "score", 50);
		Add<ScoreManager>(Label("ScoreLabel", canvas).gameObject);
		// Fire starts inactive and is shared by both enemies' CollisionsDamage and the timed
		// activator.
		GameObject fire = Obj("Fire", null, "Untagged", false), camera = Obj("RCCMainCamera");
		Add<RCC_Camera>(camera);
		for (int e = 1; e <= 2; e++)
		{
			GameObject enemy = Obj("Enemy" + e, null, "Enemy");
			// Enemy1 stands at (10, 0, 20) and Enemy2 at (20, 0, 20), both facing +x at yaw 90.
			enemy.transform.position = new Vector3(10f * e, 0f, 20f);
			enemy.transform.eulerAngles = new Vector3(0f, 90f, 0f);
			Obj("red-arrow-left-png-6", enemy);
			// The health bar is an Image on a child object, and its x scale shows the health left.
			Add<CarHealth>(enemy, "healthBar", Add<Image>(Obj("HealthBar" + e, enemy)));
			Add<RCC_AICarController>(enemy);
			Add<CollisionsDamage>(enemy, "Fire", fire);
		}
		// The player's camera rides in the first enemy until that car's power is lost.
		camera.transform.SetParent(GameObject.Find("Enemy1").transform);
		Add<EnemyManager>(Obj("EnemyManager"));
		GameObject city = Obj("City");
		Obj("Buildings", city);
		city.transform.position = new Vector3(0f, -1f, 50f);
		city.transform.eulerAngles = new Vector3(0f, 45f, 0f);
		// Prefab takes City and Buildings out of Engine's object list, so they act as an asset
		// that EnvironmentLoader copies rather than as scene objects.
		Engine.Prefab(city);
		Add<EnvironmentLoader>(Obj("EnvironmentLoader"), "environment", city);
		// camera.transform.parent is Enemy1 only because the camera was reparented above; read
		// earlier, it would be null.
		Add<SmoothFollow>(Obj("FollowCamera"), "target", camera.transform.parent, "rotationDamping", 3f, "heightDamping", 2f);
		GameObject smoke = Obj("Smoke");
		Obj("Ember", smoke);
		// Smoke is destroyed after 5 s, and its Ember child is detached first, so Ember remains.
		Add<TimedObjectDestructor>(smoke, "m_TimeOut", 5f, "m_DetachChildren", true);
		// Fire shows from 2 s to 6 s of game time, and Wreck is destroyed at 4 s.
		Timed.Entry[] entries = { Entry(fire, Timed.Action.Activate, 2f), Entry(fire, Timed.Action.Deactivate, 6f), Entry(Obj("Wreck"), Timed.Action.Destroy, 4f) };
		if (timed)
		{
			// The clock level: the game is over at one minute, and the level starts again soon after.
			Text clock = Label("Clock", canvas);
			Add<Timer>(clock.gameObject, "timerText", clock);
			entries = entries.Append(Entry(null, Timed.Action.ReloadLevel, 65f)).ToArray();
		}
		Add<Timed>(Obj("FireTimer"), "entries", new Timed.Entries { entries = entries });
	}
}
