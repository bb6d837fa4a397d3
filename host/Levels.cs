// The engine's part of the start: each level's scene, built in code as the scene would hold it.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Levels {

	public static void f_build (int level) {
		if (level == 0)
			f_splash ();
		if (level == 1)
			f_firstPage ();
		if (level == 2)
			f_game ();
	}

	static void f_splash () {
		GameObject ob_global = f_ob ("global");
		ob_global.AddComponent<c_global> ();
		C_Sound sound = ob_global.AddComponent<C_Sound> ();
		foreach (string lang in System.Enum.GetNames (typeof (C_Enums.me_Local)))
			sound.ml_lang.Add (f_ob (lang, ob_global).AddComponent<C_Lang> ());
	}

	static void f_firstPage () {
		GameObject ob_main = f_ob ("main");
		ob_main.AddComponent<c_MainScr> ();
		ob_main.AddComponent<c_allive> ();
		c_carFirstPage page = f_fill (f_ob ("firstPage").AddComponent<c_carFirstPage> ());
		page.ob_famaly.AddComponent<Animator> ();
		page.buttons.SetActive (false);
	}

	static void f_game () {
		f_at (f_ob ("camera"), 0, 0, -10).AddComponent<Camera> ();
		GameObject ob_game = f_ob ("game");
		c_game game = ob_game.AddComponent<c_game> ();
		c_Second second = ob_game.AddComponent<c_Second> ();
		c_paenl panel = f_ob ("panel").AddComponent<c_paenl> ();
		GameObject ob_coins = f_ob ("coins");
		c_bonusCoins bonus = ob_coins.AddComponent<c_bonusCoins> ();
		game.second_scr = second;
		game.pan_scr = panel;
		game.cooinBonus_scr = bonus;
		second.game_scr = game;
		second.pan_scr = panel;
		second.coins_scr = bonus;
		second.timeGame = 120;
		second.speed = 4;
		second.ob_rain = f_ob ("rain");
		second.ob_rain.SetActive (false);

		// The player's car on way 3, between where the coins start and where they end.
		panel.ob_car = f_at (f_ob ("car"), 0, 0);
		panel.ob_car.AddComponent<Animator> ();
		f_box (panel.ob_car, 2);
		f_fill (panel.ob_car.AddComponent<c_car> ()).panel_scr = panel;
		f_fill (panel);
		// The six buttons in a row at the screen's foot, before the world.
		string[] colors = { "green", "blue", "red", "purple", "yellow", "orange" };
		for (int a = 0; a < colors.Length; a++) {
			GameObject button = (GameObject)typeof (c_paenl).GetField ("ob_bt_" + colors [a]).GetValue (panel);
			button.tag = colors [a] + " button";
			button.AddComponent<SpriteRenderer> ();
			f_box (f_at (button, 4 * a - 10, -8, -5), 2);
		}

		// Each way on its own row, from x -10 to 10: 1 at the top, 2, 3 the player's, 4 down.
		List<Transform>[] ml_ways = { second.ml_wayForCarMIiss1, second.ml_wayForCarMIiss2, second.ml_wayForCarMIiss3, second.ml_wayForCarMIiss4 };
		float[] rows = { 6, 3, 0, -3 };
		for (int w = 0; w < ml_ways.Length; w++)
			for (int a = 0; a < 3; a++)
				ml_ways [w].Add (f_at (f_ob ("way" + (w + 1)), 10 * a - 10, rows [w]).transform);
		f_box (f_at (f_ob ("top_start"), -10, 6), 1);
		f_box (f_at (f_ob ("down_start"), -10, -3), 1);
		// Where the last coin of a row appears.
		f_box (f_at (f_ob ("center_start"), 22, 0), 1);

		foreach (string tag in new[] { "bus", "police", "racing" }) {
			GameObject ob_car = f_at (f_ob (tag), -30, 0);
			ob_car.tag = tag;
			ob_car.AddComponent<Animator> ();
			c_carSignal signal = ob_car.AddComponent<c_carSignal> ();
			signal.ob_car = ob_car;
			signal.scnd_scr = second;
			f_fill (signal);
			c_smokeForCar smoke = ob_car.AddComponent<c_smokeForCar> ();
			smoke.ob_car = ob_car;
			smoke.scnd_scr = second;
			f_fill (smoke).ob_smoke.AddComponent<Animator> ();
			second.ml_cars.Add (ob_car);
		}

		bonus.mc_scr = c_MainScr.instance;
		bonus.second_scr = second;
		bonus.mainParent = ob_coins.transform;
		bonus.cointsParent = f_at (f_ob ("cointsParent"), -50, 0);
		// The coin template stays out of the scene, as a prefab does.
		bonus.coins = f_ob ("coin");
		Engine.ml_roots.Remove (bonus.coins.transform);
		f_box (bonus.coins, 1);
		c_coinsDell dell = bonus.coins.AddComponent<c_coinsDell> ();
		dell.sec_scr = second;
		dell.coinsMain_scr = bonus;
		dell.star = bonus.coins;
		f_fill (dell).star1.AddComponent<Animator> ();
		dell.ef1 = f_ob ("ef1", bonus.coins).AddComponent<ParticleSystem> ();
		dell.ef1.gameObject.AddComponent<c_particle> ().ps1 = dell.ef1;
	}

	// As the scene would: each empty object, sound or sprite field of a script gets its own blank one, named after the field.
	static T f_fill<T> (T script) where T : MonoBehaviour {
		foreach (FieldInfo field in typeof (T).GetFields ()) {
			if (field.GetValue (script) != null)
				continue;
			if (field.FieldType == typeof (Sprite))
				field.SetValue (script, new Sprite { name = field.Name });
			if (field.FieldType == typeof (GameObject))
				field.SetValue (script, f_ob (field.Name, script.gameObject));
			if (field.FieldType == typeof (AudioSource))
				field.SetValue (script, f_ob (field.Name, script.gameObject).AddComponent<AudioSource> ());
		}
		return script;
	}

	static GameObject f_ob (string name, GameObject parent = null) {
		GameObject ob = new GameObject (name);
		ob.transform.parent = parent?.transform;
		return ob;
	}

	static GameObject f_at (GameObject ob, float x, float y, float z = 0) {
		ob.transform.position = new Vector3 (x, y, z);
		return ob;
	}

	static void f_box (GameObject ob, float size) {
		ob.AddComponent<Collider> ().size = new Vector3 (size, size, 1);
	}
}
