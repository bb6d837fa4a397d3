/*
 * Drives the whole game through Levels.f_build and the engine's frames: each test loads a level,
 * advances time with f_run, f_tap and f_step, and checks script fields, active flags, sprite and
 * animator state and the engine's log. Time moves in steps of 1/30 s, so each timed check sits
 * just before and just after the moment it tests, as 0.9 s then 1.1 s. Taps go by world position:
 * the button of index a in Levels' colour list sits at x = 4a - 10, y = -8.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Through the host's levels and the engine's step; one class, so the tests take the engine's static state in turn.
public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so this reset clears the static scene, log, timers
	/// and clock before every test.
	/// </summary>
	public GameTests () {
		Engine.f_reset ();
		Engine.f_build = Levels.f_build;
	}

	// Level 2 follows the first page, whose "main" it keeps.
	static void f_load (int level) {
		// Level 2 loads 1 then 2, one step each, as a runs 1 and 2; level 0 loads only 0, since
		// Min (0, 1) is 0.
		for (int a = System.Math.Min (level, 1); a <= level; a++) {
			Application.LoadLevel (a);
			Engine.f_step ();
		}
	}

	static T f_get<T> (string name) {
		// Find sees only active objects, so a hidden or missing name gives null and the
		// GetComponent call throws.
		return GameObject.Find (name).GetComponent<T> ();
	}

	// c_game's missions from here on: these, then the last one again.
	static c_Second f_missions (params int[] ml_missions) {
		// For (1, 3, 2) the list becomes 1, 3, 2 and then fifty more 2s; an empty argument list
		// throws in Last.
		f_get<c_game> ("game").ml_nomberOfmission = ml_missions.Concat (Enumerable.Repeat (ml_missions.Last (), 50)).ToList ();
		return f_get<c_Second> ("game");
	}

	static int f_count (string end) {
		// Log lines start with the time, so matching is by ending, as with "cointsParent/coin
		// destroyed".
		return Engine.ml_log.Count (line => line.EndsWith (end));
	}

	[Theory]
	[InlineData ("fr_FR.UTF-8", "langFr")]
	[InlineData ("C", "langEn")]
	public void f_startKeysTheLanguageAndLoadsTheFirstPageAt2_5s (string lang, string key) {
		// "C" has no known prefix before an underscore, so the language is Unknown and falls to
		// ENG.
		System.Environment.SetEnvironmentVariable ("LANG", lang);
		f_load (0);
		Assert.Contains (Engine.ml_log, line => line.Contains ("analytics: screen Start "));
		Engine.f_run (0.9f);
		Assert.Null (c_global.instance.str_lang);
		Engine.f_run (0.2f);
		Assert.Equal (key, c_global.instance.str_lang);
		Engine.f_run (1.3f);
		Assert.Null (GameObject.Find ("firstPage"));
		Engine.f_run (0.2f);
		Assert.NotNull (GameObject.Find ("firstPage"));
	}

	[Fact]
	public void f_firstPageShowsButtonsSendsTheFamilyHomeAndLoadsTheGameKeepingMain () {
		f_load (1);
		GameObject page = GameObject.Find ("firstPage");
		c_carFirstPage page_scr = page.GetComponent<c_carFirstPage> ();
		page.SendMessage ("f_palyAnim");
		Assert.True (page_scr.buttons.activeSelf);
		page.SendMessage ("f_famalyGoHome");
		Assert.True (c_MainScr.instance.ob_b_bottons);
		Assert.False (page_scr.ob_famalyIncar.activeSelf);
		Assert.Equal ("outFromCar", page_scr.ob_famaly.GetComponent<Animator> ().state);
		page.SendMessage ("f_gameStart");
		Engine.f_step ();
		Assert.Null (GameObject.Find ("firstPage"));
		Assert.NotNull (GameObject.Find ("game"));
		Assert.NotNull (GameObject.Find ("main"));
	}

	[Fact]
	public void f_windowOpensByTapHoldsTheLockThreeSecondsAndClosesByTap () {
		f_load (2);
		c_paenl panel = f_get<c_paenl> ("panel");
		// The camera is at z -10 and the green button at (-10, -8, -5), so this ray hits green,
		// the first button.
		Engine.f_tap (-10, -8);
		Assert.True (panel.windowOpen && panel.aud_WinUp.isPlaying);
		Assert.Equal ("raise the window", panel.ob_car.GetComponent<Animator> ().state);
		// A tap 2.9 s after opening leaves the window open; the same tap 0.1 s later closes it.
		Engine.f_run (2.9f);
		Engine.f_tap (-10, -8);
		Assert.True (panel.windowOpen);
		Engine.f_run (0.1f);
		Engine.f_tap (-10, -8);
		Assert.False (panel.windowOpen);
		Assert.Equal ("greenOff", panel.ob_bt_green.GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal ("lower the window", panel.ob_car.GetComponent<Animator> ().state);
	}

	[Fact]
	public void f_roofClosesByItselfAfter15sOnceTheLockIsFree () {
		f_load (2);
		c_paenl panel = f_get<c_paenl> ("panel");
		// x -2 is the red button (a = 2) and x -6 the blue one (a = 1).
		Engine.f_tap (-2, -8);
		Assert.True (panel.roofOpen);
		Engine.f_run (13.5f);
		Engine.f_tap (-6, -8);
		Engine.f_run (2.5f);
		Assert.True (panel.roofOpen);
		Engine.f_run (1);
		Assert.False (panel.roofOpen);
		Assert.Equal ("lower the roof", panel.ob_car.GetComponent<Animator> ().state);
	}

	/// <summary>
	/// x picks the button: -6 is blue (a = 1), 2 purple (a = 3), 6 yellow (a = 4), 10 orange (a =
	/// 5).
	/// </summary>
	[Theory]
	[InlineData (-6, "blue", "radio")]
	[InlineData (2, "purple", "blue car signal")]
	[InlineData (6, "yellow", "opening the bonnet")]
	[InlineData (10, "orange", "windscreen wiper")]
	public void f_singleShotButtonsGoOffAfter2s (float x, string color, string animation) {
		f_load (2);
		c_paenl panel = f_get<c_paenl> ("panel");
		SpriteRenderer button = GameObject.Find ("ob_bt_" + color).GetComponent<SpriteRenderer> ();
		Engine.f_tap (x, -8);
		Assert.Equal (color + "On", button.sprite.name);
		Assert.Equal (animation, panel.ob_car.GetComponent<Animator> ().state);
		Engine.f_run (2);
		Assert.Equal (color + "Off", button.sprite.name);
	}

	[Fact]
	public void f_aTapBesideTheButtonsDoesNothing () {
		f_load (2);
		// (0, -6) is above the button row, whose boxes span y -9 to -7, and (0, 0) hits the car's
		// box, not a button; no sound starts either way.
		Engine.f_tap (0, -6);
		Engine.f_tap (0, 0);
		Assert.Equal (0, f_count (" starts"));
	}

	[Fact]
	public void f_carAnimationEventsSwapTheWindowAndReapplyItOnlyWhileOpen () {
		f_load (2);
		GameObject ob_car = GameObject.Find ("car");
		c_car car = ob_car.GetComponent<c_car> ();
		// Animation events are sent by hand, since Animator.Play here only records the state name.
		ob_car.SendMessage ("f_widowOpen");
		Assert.True (car.ob_winNew.activeSelf && !car.ob_winOld.activeSelf);
		ob_car.SendMessage ("f_widowClose");
		ob_car.SendMessage ("f_checkWindow");
		Assert.True (car.ob_winOld.activeSelf && !car.ob_winNew.activeSelf);
		car.panel_scr.windowOpen = true;
		ob_car.SendMessage ("f_checkWindow");
		Assert.True (car.ob_winNew.activeSelf);
		ob_car.SendMessage ("f_AudHooDUp");
		Assert.True (car.aud_HoodUp.isPlaying);
	}

	[Fact]
	public void f_hornsFollowTheTagAndAMissionCarLoopsItsEngineWhileItDrives () {
		f_load (2);
		c_carSignal police = f_get<c_carSignal> ("police");
		police.gameObject.SendMessage ("f_busFafa");
		Assert.True (police.audPolicFafa.isPlaying);
		Assert.False (police.audBusFafa.isPlaying || police.audRacFafa.isPlaying);
		c_Second second = f_missions (0);
		second.f_checkAwAy ();
		c_carSignal signal = second.ob_carToMission.GetComponent<c_carSignal> ();
		Engine.f_step ();
		Assert.True (signal.sound_car.isPlaying && signal.sound_car.loop);
		// Way 1 runs from x -10 to 10, 20 units at speed 4, so the drive takes 5 s and has ended
		// by 5.1 s.
		Engine.f_run (5.1f);
		Assert.False (signal.sound_car.isPlaying || signal.sound_car.loop);
	}

	[Fact]
	public void f_missionsDriveTheirWaysOneAfterAnotherAndMission2WaitsForMission4 () {
		f_load (2);
		c_Second second = f_missions (1, 3, 2);
		Engine.f_run (3.1f);
		Assert.True (second.miss1);
		// Rows from Levels: y 6 is way 1, 3 way 2 and -3 way 4.
		Assert.Equal (6, second.ob_carToMission.transform.position.y);
		Engine.f_run (5);
		Assert.True (second.miss4 && !second.miss2);
		Assert.Equal (-3, second.ob_carToMission2.transform.position.y);
		f_get<c_game> ("game").f_game ();
		// Mission 4 holds the second car slot through its drive, so mission 2 is still waiting at
		// 4.6 s and has the slot by 5.1 s.
		Engine.f_run (4.6f);
		Assert.True (second.miss4 && !second.miss2);
		Engine.f_run (0.5f);
		Assert.True (second.miss2 && !second.miss4);
		Assert.Equal (3, second.ob_carToMission2.transform.position.y);
	}

	[Fact]
	public void f_theSecondMissionCarSmokesWhileItDrives () {
		f_load (2);
		c_Second second = f_missions (0);
		second.f_checkAwAy2 ();
		c_smokeForCar smoke = second.ob_carToMission2.GetComponent<c_smokeForCar> ();
		Engine.f_step ();
		Assert.True (smoke.ob_smoke.activeSelf);
		Assert.Equal ("smoke", smoke.ob_smoke.GetComponent<Animator> ().state);
		// Only the mission car's smoke shows; the other two cars' smoke stays hidden.
		Assert.Single (second.ml_cars, ob_car => ob_car.GetComponent<c_smokeForCar> ().ob_smoke.activeSelf);
		Engine.f_run (5.1f);
		Assert.False (smoke.ob_smoke.activeSelf || c_MainScr.instance.smoked);
	}

	[Fact]
	public void f_rainComesAndGoesButNotWhileTheRoofIsOpen () {
		f_load (2);
		f_missions (0);
		GameObject rain = f_get<c_Second> ("game").ob_rain;
		Engine.f_tap (-2, -8);
		Engine.f_run (14.8f);
		Assert.False (rain.activeSelf);
		Engine.f_run (1.6f);
		Assert.True (rain.activeSelf);
		// f_rainOn turns the rain off 90 s after it starts.
		Engine.f_run (90);
		Assert.False (rain.activeSelf);
	}

	[Fact]
	public void f_coinsRollAlongWay3TheCarTakesThemAndTheyPark () {
		f_load (2);
		c_bonusCoins bonus = f_get<c_bonusCoins> ("coins");
		Engine.f_run (3.3f);
		// By 3.3 s one coin is gone with no score; by 14.3 s six are gone, five scored, and the
		// parent is back at its built x of -50.
		Assert.Equal (1, f_count ("cointsParent/coin destroyed"));
		Assert.Equal (0, c_MainScr.instance.resultCoins);
		Assert.True (bonus.cointsParent.transform.position.x < 10);
		Engine.f_run (11);
		Assert.Equal (5, c_MainScr.instance.resultCoins);
		Assert.Equal (6, f_count ("cointsParent/coin destroyed"));
		Assert.Equal (-50, bonus.cointsParent.transform.position.x);
		Assert.False (bonus.second_scr.missCoins);
	}

	[Fact]
	public void f_aCoinsParticleIsRemovedWhenItIsDone () {
		f_load (2);
		Engine.f_run (4.1f);
		// A particle lives one second after it is made or copied, so all five go between 4.1 s and
		// 4.3 s.
		Assert.Equal (0, f_count ("ef1 ParticleSystem destroyed"));
		Engine.f_run (0.2f);
		Assert.Equal (5, f_count ("ef1 ParticleSystem destroyed"));
	}

	[Fact]
	public void f_theAdShowsAtMostOnceIn30s () {
		f_load (0);
		GameObject ob_global = GameObject.Find ("global");
		ob_global.SendMessage ("f_showReklama");
		// A second request at 29.9 s shows nothing; one at 30.1 s shows again.
		Engine.f_run (29.9f);
		ob_global.SendMessage ("f_showReklama");
		Assert.Equal (1, f_count ("REKLAMA"));
		Engine.f_run (0.2f);
		ob_global.SendMessage ("f_showReklama");
		Assert.Equal (2, f_count ("REKLAMA"));
	}

	[Fact]
	public void f_theGameEndsAtTimeGame () {
		f_load (2);
		c_paenl panel = f_get<c_paenl> ("panel");
		c_Second second = f_get<c_Second> ("game");
		// Levels sets timeGame to 120: the window opens at 110 s and a mission starts just before
		// 120 s, so the end finds both running.
		Engine.f_run (110);
		Engine.f_tap (-10, -8);
		Engine.f_run (9.8f);
		second.f_checkAwAy ();
		c_carSignal signal = second.ob_carToMission.GetComponent<c_carSignal> ();
		Engine.f_step ();
		Assert.True (panel.windowOpen && signal.sound_car.isPlaying);
		Engine.f_run (0.3f);
		Assert.True (c_MainScr.instance.GameFinish && c_MainScr.endGame && second.fin);
		Assert.False (panel.windowOpen || signal.sound_car.isPlaying);
		// "main", which survived the load of level 2, is no longer found once the game ends.
		Assert.Null (GameObject.Find ("main"));
		// The mission cars stop where they are; the others leave.
		Assert.Equal (6, second.ob_carToMission.transform.position.y);
		// -30 is where Levels builds every traffic car.
		Assert.All (second.ml_cars.Where (ob_car => ob_car != second.ob_carToMission && ob_car != second.ob_carToMission2), ob_car => Assert.Equal (-30, ob_car.transform.position.x));
	}
}
