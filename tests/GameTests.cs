/*
 * Each test drives the game through Example.Start and Example.Run with typed commands (click,
 * press, release, look, wait), then checks the scene through GameObject.Find, static fields of the
 * game's classes, and the console text gathered in printed. The constructor redirects the console,
 * empties the prefs and launches, so every test begins at the main menu with first-launch state.
 * Play takes the game from the menu through loading to the tap-to-play panel. Printed counts whole
 * lines, so ad and log messages are checked by their exact number of appearances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test launches the game as the example does, with empty prefs, and plays it by typed commands.
public class GameTests {
	/// <summary>
	/// Gathers every console line since the constructor, including the stub's Debug.Log and OpenURL
	/// output.
	/// </summary>
	StringWriter printed = new StringWriter();

	public GameTests() {
		Console.SetOut(printed);
		// A null path keeps prefs in memory only, so counters such as KilledEnemy and settings
		// such as GameSound never carry over from an earlier test.
		PlayerPrefs.Load(null);
		Example.Start();
	}

	static void Do(params string[] commands) { foreach (string command in commands) Example.Run(command); }
	static bool Open(string name) { return GameObject.Find(name) != null; }
	static float View() { return GameObject.Find("Camera").GetComponent<Camera>().fieldOfView; }
	/// <summary>
	/// The wait is longer than the stub's async load, whose progress gains 0.3 per second up to
	/// 0.9, so about 3 seconds, before a later frame builds level 1.
	/// </summary>
	static void Play() { Do("click startButton", "wait 4", "click tapToPlay"); }
	static int Health(int soldier) { return GameObject.Find("Soldier" + soldier).GetComponent<enemyHealth>().currentHealth; }
	/// <summary>
	/// Holding fire for two seconds is enough to kill:
	/// FourthHitKillsAndTheSoldierIsGoneASecondLater shows that four hits land within 1.6 seconds.
	/// </summary>
	static void Kill(int soldier) { Do("look Soldier" + soldier, "press shootButton", "wait 2", "release shootButton"); }
	/// <summary>
	/// Trim also drops a trailing carriage return, which is left behind when WriteLine ends lines
	/// with "\r\n" and the text is split on '\n'.
	/// </summary>
	int Printed(string line) { return printed.ToString().Split('\n').Count(l => l.Trim() == line); }

	[Fact]
	public void InterstitialShowsOnTheFirstLaunchOnly() {
		Assert.Equal(1, Printed("ad: AdMob interstitial"));
		// A second launch in the same run must add no interstitial line, so the count stays at 1.
		Example.Start();
		Assert.Equal(1, Printed("ad: AdMob interstitial"));
	}

	[Fact]
	public void StartButtonLoadsLevel1AsTheSliderFollows() {
		Do("click startButton", "wait 1");
		MainMenuGamePlay menu = GameObject.Find("MainMenu").GetComponent<MainMenuGamePlay>();
		Assert.True(Open("loadingPanel"));
		// The slider scales progress so that 0.9 reads as full: a progress of 0.45 should show
		// 0.5.
		Assert.Equal(menu.async.progress / 0.9f, menu.loadSlider.sliderValue, 0.01f);
		Do("wait 3");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage() {
		Do("click moreGames");
		Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/developer?id=Example+Publisher"));
	}

	[Fact]
	public void MenuSoldiersWalkBackAndForthOnTheirOwnAxis() {
		new GameObject("Marine_Troop").AddComponent<MainMenuEnemyMovement>();
		Transform gun = GameObject.Find("Marine_Troop_gun_start").transform, rifle = GameObject.Find("Marine_Troop_rifle_start").transform;
		Vector3 gunStart = gun.position, rifleStart = rifle.position;
		List<float> gunX = new List<float>(), rifleZ = new List<float>();
		// 720 steps of 0.01 seconds give 7.2 seconds of walking, long enough for both soldiers to
		// turn back past their start.
		for (int i = 0; i < 720; i++) {
			Do("wait 0.01");
			gunX.Add(gun.position.x - gunStart.x);
			rifleZ.Add(rifle.position.z - rifleStart.z);
			Assert.Equal(gunStart.z, gun.position.z);
			Assert.Equal(rifleStart.x, rifle.position.x);
		}
		// After the 60th step, 0.6 seconds in, the gun soldier has moved 1.5 units along x.
		Assert.Equal(1.5f, gunX[59], 0.001f);
		Assert.InRange(gunX.Max(), 3, 6);
		Assert.InRange(rifleZ.Max(), 3, 6);
		Assert.True(gunX.Min() < 0 && rifleZ.Min() < 0);
		Assert.True(gun.animation.IsPlaying("MG_Casual_walk") && rifle.animation.IsPlaying("Walking"));
		Assert.Equal(WrapMode.Loop, rifle.animation.GetClip("Walking").wrapMode);
		// Only the spawned children move; the Marine_Troop object itself stays at the origin.
		Assert.Equal(0, GameObject.Find("Marine_Troop").transform.position.magnitude);
	}

	[Fact]
	public void LeadBoltSessionStartsWithTheMenu() {
		Assert.Equal(1, Printed("ad: AppTracker session YOUR_APPTRACKER_API_KEY"));
	}

	[Fact]
	public void GameplayButtonsWaitForTapToPlay() {
		// Before tapToPlay, time runs at 0.9 and zoom, weapon change, shooting and pause all have
		// no effect.
		Do("click startButton", "wait 4", "look Soldier0", "click zoomButton", "click changeWeapon", "press shootButton", "wait 1", "click pauseButton");
		Assert.Equal(0.9f, Time.timeScale);
		Assert.Equal(0, enemyHealth.enemyHitted);
		Assert.Equal(60, View());
		Assert.True(Open("Rifle"));
		Assert.False(Open("pausePanel"));
		Do("click tapToPlay");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Open("playPanel"));
	}

	[Fact]
	public void ShotsHitTheSoldierFacedUntilRelease() {
		Play();
		// Facing away from every soldier, held fire scores no hit.
		GameObject.Find("Player").transform.LookAt(new Vector3(0, 0, -20));
		Do("press shootButton", "wait 1", "release shootButton");
		Assert.Equal(0, enemyHealth.enemyHitted);
		// A release while paused still stops firing, so the wait after resuming adds no second
		// hit.
		Do("look Soldier0", "press shootButton", "click pauseButton", "release shootButton", "click resumeButton", "wait 1");
		Assert.Equal(1, enemyHealth.enemyHitted);
		Do("look Soldier1", "press shootButton", "release shootButton");
		// Each soldier has taken one hit, so one hit costs 30 if both start at 100.
		Assert.Equal(70, Health(0));
		Assert.Equal(70, Health(1));
	}

	[Fact]
	public void FourthHitKillsAndTheSoldierIsGoneASecondLater() {
		Play();
		Do("look Soldier0", "press shootButton", "wait 1.2");
		// With 30 per hit, health goes 70, 40, 10: three hits have landed by 1.2 seconds, and the
		// fourth kills.
		Assert.Equal(10, Health(0));
		Do("wait 0.4", "release shootButton");
		Assert.Equal(1, Printed("Enemy is DEAD"));
		Assert.Equal(1, PlayerPrefs.GetInt("KilledEnemy"));
		// The dead soldier stays in the scene until the stub's one-second timed destroy runs out.
		Assert.True(Open("Soldier0"));
		Do("wait 1");
		Assert.False(Open("Soldier0"));
	}

	[Fact]
	public void ZoomTogglesAndEndsOnWalkingWhileChangeWeaponCycles() {
		Play();
		Do("click zoomButton");
		Assert.Equal(20, View());
		Do("click zoomButton");
		Assert.Equal(60, View());
		Do("click zoomButton");
		Kill(0);
		// A kill while zoomed in ends the zoom once the player starts walking, so the view returns
		// to 60.
		Assert.Equal(60, View());
		Do("click changeWeapon");
		Assert.True(Open("SniperRifle") && !Open("Rifle"));
		Do("click changeWeapon");
		Assert.True(Open("Rifle") && !Open("SniperRifle"));
	}

	[Fact]
	public void ZoomAndWalkingSoundsPlayOnlyWithGameSound1() {
		Play();
		AudioSource zoom = GameObject.Find("GamePlay").GetComponent<AudioSource>(), walking = GameObject.Find("Player").GetComponent<AudioSource>();
		PlayerPrefs.SetInt("GameSound", 1);
		Do("click zoomButton");
		Assert.True(zoom.isPlaying);
		Kill(0);
		Assert.True(walking.isPlaying);
		// Setting GameSound to 0 partway through must silence both sounds, so the game reads the
		// pref each time rather than only at start.
		PlayerPrefs.SetInt("GameSound", 0);
		Do("click zoomButton");
		Assert.False(zoom.isPlaying);
		Kill(1);
		Do("click tapToContinue");
		// Kill(1) and tapToContinue take the player to the third waypoint, index 2.
		Assert.Equal(2, PlayerMovement.index);
		Assert.False(walking.isPlaying);
	}

	[Fact]
	public void EachWaveWalksOnAndOpensThePanelsOfItsWaypoint() {
		Play();
		List<int> wave = new List<int>(), stage = new List<int>();
		for (int i = 0; i < 50; i++) {
			Kill(i);
			Assert.Equal(i + 1, PlayerMovement.index);
			if (Open("waveClearPanel")) wave.Add(i + 1);
			if (Open("stageClearPanel")) {
				stage.Add(i + 1);
				// A stage clear restores full health of 45.
				Assert.Equal(45, PlayerHealth.health);
			}
			Do("click nextStageButton", "click tapToContinue");
		}
		// Every second kill clears a wave; at 26 both the wave and the stage panel are expected.
		Assert.Equal(Enumerable.Range(1, 24).Select(i => 2 * i), wave);
		Assert.Equal(new[] { 6, 12, 18, 26, 30, 36, 40, 46 }, stage);
		Assert.True(Open("gameFinishedPanel"));
		Assert.Equal(1000, GameObject.Find("Player").transform.position.z);
		// Ten interstitials in all, counting the one shown at launch.
		Assert.Equal(10, Printed("ad: AdMob interstitial"));
	}

	[Fact]
	public void WaveEndsAndHealthHoldsOnlyWhenNoLivingSoldierIsInRange() {
		Play();
		// Killing Soldier1 first does not end the wave, because Soldier0 is still alive and in
		// range.
		Kill(1);
		Assert.Equal(0, PlayerMovement.index);
		Kill(0);
		Assert.Equal(1, PlayerMovement.index);
		float health = PlayerHealth.health;
		Do("wait 5");
		Assert.Equal(health, PlayerHealth.health);
	}

	[Fact]
	public void HealthDrainsWhileEngagedUntilGameOver() {
		Play();
		Do("wait 2.1");
		// After 2.1 seconds engaged, health has dropped from 45 to 44, and the slider shows 44/45.
		Assert.Equal(44, PlayerHealth.health);
		Assert.Equal(44 / 45f, GameObject.Find("healthSlider").GetComponent<UISlider>().sliderValue);
		Do("wait 90");
		Assert.True(Open("gameOverPanel"));
		Assert.Equal(0.75f, Time.timeScale);
		Assert.Equal(1, Printed("ad: HeyZap"));
		// The short wait lets the pending level load run at the end of a frame; health is back to
		// 45 on replay.
		Do("click replayButton1", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(45, PlayerHealth.health);
		Do("click homeButton1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void PauseShowsAdsAndBlocksInputUntilResumeOrHome() {
		Play();
		Do("click pauseButton", "click zoomButton");
		Assert.True(Open("pausePanel") && !Open("gamePanel"));
		Assert.Equal(0.9f, Time.timeScale);
		Assert.Equal(60, View());
		// Two interstitials: the one from launch and one from the pause.
		Assert.Equal(2, Printed("ad: AdMob interstitial"));
		Assert.Equal(1, Printed("ad: AdMob banner shown"));
		Do("click resumeButton");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Open("pausePanel"));
		Assert.Equal(1, Printed("ad: AdMob banner hidden"));
		Do("click pauseButton", "click homeButton");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void LevelUpButtonsReplayOrGoHome() {
		Play();
		Do("click replayButton3", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Open("playPanel"));
		Do("click homeButton3");
		Assert.Equal(0, Application.loadedLevel);
	}
}
