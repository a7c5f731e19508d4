// Unity's part of starting the game, for this console example: it builds the objects of both levels
// (what the scene files hold in Unity), runs frames of 1/60 s and turns typed commands into taps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example {
	const float frame = 1 / 60f;
	static Dictionary<string, GameObject> made;

	public static void Main() {
		PlayerPrefs.Load("prefs.txt");
		Start();
		Console.WriteLine(Show());
		for (string line; (line = Console.ReadLine()) != null; ) Console.WriteLine(Run(line));
	}

	// Boots the engine: level 0 is loaded and its first frame run.
	public static void Start() {
		Time.timeScale = 1;
		Application.levels = new Action[] { Level0, Level1 };
		Application.LoadLevel(0);
		Application.Frame(frame);
		Application.Frame(frame);
	}

	// click NAME, press NAME, release NAME, look NAME or wait SECONDS; a tap or a look takes one frame.
	public static string Run(string line) {
		string[] word = line.Split(' ');
		GameObject target = word.Length == 2 ? GameObject.Find(word[1]) : null;
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		float seconds;
		if (word[0] == "wait" && word.Length == 2 && float.TryParse(word[1], out seconds))
			for (int i = 1; i < Math.Round(seconds / frame); i++) Application.Frame(frame);
		else if (target == null) return "no such command or object: " + line;
		else if (word[0] == "click") target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		else if (word[0] == "press" || word[0] == "release") target.SendMessage("OnPress", word[0] == "press", SendMessageOptions.DontRequireReceiver);
		else if (word[0] == "look" && player != null) player.transform.LookAt(target.transform.position);
		else return "no such command: " + line;
		Application.Frame(frame);
		return Show();
	}

	// One line of what the screen would show.
	public static string Show() {
		string screen = "level " + Application.loadedLevel + " time " + Time.timeScale
			+ " | panels " + string.Join(" ", GameObject.FindGameObjectsWithTag("Panel").Select(p => p.name)) + " | ";
		if (Application.loadedLevel == 0)
			return screen + "soldiers " + GameObject.Find("Marine_Troop_gun_start").transform.position + " " + GameObject.Find("Marine_Troop_rifle_start").transform.position
				+ " | loading " + GameObject.Find("MainMenu").GetComponent<MainMenuGamePlay>().loadSlider.sliderValue.ToString("0.00");
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		WeaponManager weapons = GameObject.FindGameObjectWithTag("WeaponManager").GetComponent<WeaponManager>();
		return screen + "health " + player.GetComponent<PlayerHealth>().slider.sliderValue.ToString("0.00") + " | waypoint " + PlayerMovement.index
			+ " | soldiers " + GameObject.FindGameObjectsWithTag("Enemy").Count(e => !e.GetComponent<EnemyMovement>().isDead)
			+ " | view " + weapons.sniperCamera.fieldOfView + " | weapon " + weapons.weapons.First(w => w.activeSelf).name
			+ " | sounds" + (player.GetComponent<AudioSource>().isPlaying ? " walking" : "") + (GameObject.Find("GamePlay").GetComponent<AudioSource>().isPlaying ? " zoom" : "");
	}

	static void Level0() {
		made = new Dictionary<string, GameObject>();
		MainMenuGamePlay menu = new GameObject("MainMenu").AddComponent<MainMenuGamePlay>();
		menu.loadSlider = new GameObject("loadSlider").AddComponent<UISlider>();
		menu.admobinter = new GameObject("admobinter").AddComponent<AdmobVNTIS_Interstitial>();
		Wire(menu);
		MenuSoldier("Marine_Troop_gun_start", -4, "MG_Casual_walk");
		MenuSoldier("Marine_Troop_rifle_start", 4, "Walking");
		new GameObject("LeadBolt").AddComponent<HelloLB>();
	}

	static void MenuSoldier(string name, float x, string clip) {
		GameObject soldier = new GameObject(name);
		soldier.transform.position = new Vector3(x, 0, 10);
		soldier.AddComponent<Animation>().AddClip(new AnimationClip(), clip);
		soldier.AddComponent<MainMenuEnemyMovement>();
	}

	// Waypoint i stands 20 units along z; the soldier of waypoint i stands 8 units to one side of it,
	// the sides taking turns, so that the player must turn to each.
	static void Level1() {
		made = new Dictionary<string, GameObject>();
		GameObject ads = new GameObject("AdsManager");
		ads.tag = "AdManager";
		ads.AddComponent<AdsManager>();
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<AudioSource>();
		PlayerMovement movement = player.AddComponent<PlayerMovement>();
		movement.targets = new GameObject[51];
		for (int i = 0; i < 51; i++) {
			movement.targets[i] = new GameObject("Waypoint" + i);
			movement.targets[i].transform.position = new Vector3(0, 0, 20 * i);
			if (i == 50) break;
			GameObject soldier = new GameObject("Soldier" + i);
			soldier.tag = "Enemy";
			soldier.transform.position = new Vector3(i % 2 == 0 ? 8 : -8, 0, 20 * i);
			soldier.AddComponent<enemyHealth>().Damage = 30;
			soldier.AddComponent<EnemyMovement>();
		}
		movement.AdsManager = ads;
		movement.waveCompletePanel = Made("waveClearPanel");
		Wire(movement);
		PlayerHealth health = player.AddComponent<PlayerHealth>();
		health.slider = new GameObject("healthSlider").AddComponent<UISlider>();
		health.slider.sliderValue = 1;
		health.gameOver = new GameObject("gameOver").AddComponent<UILabel>();
		Wire(health);
		GameObject weaponManager = new GameObject("WeaponManager");
		weaponManager.tag = "WeaponManager";
		WeaponManager weapons = weaponManager.AddComponent<WeaponManager>();
		weapons.weapons = new[] { new GameObject("Rifle"), new GameObject("SniperRifle") };
		weapons.weapons[1].SetActive(false);
		weapons.sniperCamera = new GameObject("Camera").AddComponent<Camera>();
		GameObject gamePlay = new GameObject("GamePlay");
		gamePlay.AddComponent<AudioSource>();
		GamePlayController controller = gamePlay.AddComponent<GamePlayController>();
		controller.weaponManager = weaponManager;
		controller.AdsManager = ads;
		controller.plyr = player;
		Wire(controller);
	}

	// Fills each unset GameObject field of the script with the object named as the field, as the
	// inspector does; scripts that name the same object share it.
	static void Wire(MonoBehaviour script) {
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (field.FieldType == typeof(GameObject) && field.GetValue(script) == null) field.SetValue(script, Made(field.Name));
	}

	static GameObject Made(string name) {
		GameObject go;
		if (made.TryGetValue(name, out go)) return go;
		made[name] = go = new GameObject(name);
		if (name.EndsWith("Panel")) {
			go.tag = "Panel";
			go.SetActive(name == "gamePanel" || name == "playPanel" || name == "startGamePanel");
		}
		return go;
	}
}
