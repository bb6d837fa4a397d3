using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class c_Second : MonoBehaviour {

	// The coins' sides, named for the start markers top_start, center_start and down_start.
	public enum me_positionPlayer { top, center, down, notUse }
	public me_positionPlayer pos_coints = me_positionPlayer.notUse;

	public bool miss1, miss2, miss3, miss4, missCoins, fin;
	public GameObject ob_carToMission;
	public GameObject ob_carToMission2;

	public List<GameObject> ml_cars = new List<GameObject> ();
	public List<Transform> ml_wayForCarMIiss1 = new List<Transform> ();
	public List<Transform> ml_wayForCarMIiss2 = new List<Transform> ();
	public List<Transform> ml_wayForCarMIiss3 = new List<Transform> ();
	public List<Transform> ml_wayForCarMIiss4 = new List<Transform> ();

	public c_game game_scr;
	public c_paenl pan_scr;
	public c_bonusCoins coins_scr;
	public GameObject ob_rain;
	public float timeGame;
	public float speed;

	// Use this for initialization
	void Start () {
		Invoke ("f_gameFinish", timeGame);
	}

	public void f_checkAwAy () {
		miss1 = true;
		ob_carToMission = f_freeCar ();
		StartCoroutine (f_drive (ob_carToMission, ml_wayForCarMIiss1));
	}

	public void f_checkAwAy2 () {
		miss2 = true;
		c_MainScr.instance.smoked = true;
		ob_carToMission2 = f_freeCar ();
		StartCoroutine (f_drive (ob_carToMission2, ml_wayForCarMIiss2));
	}

	/// <summary>
	/// Mission 4 shares the second car slot with mission 2.
	/// </summary>
	public void f_checkAwAy4 () {
		miss4 = true;
		ob_carToMission2 = f_freeCar ();
		StartCoroutine (f_drive (ob_carToMission2, ml_wayForCarMIiss4));
	}

	GameObject f_freeCar () {
		GameObject ob_car;
		do {
			ob_car = ml_cars [Random.Range (0, ml_cars.Count)];
		} while (ob_car == ob_carToMission || ob_car == ob_carToMission2);
		return ob_car;
	}

	/// <summary>
	/// Drives the car from the way's first point to its last, then ends the mission of its slot and
	/// picks the next one; the game's end stops it where it is.
	/// </summary>
	IEnumerator f_drive (GameObject ob_car, List<Transform> ml_way) {
		ob_car.transform.position = ml_way [0].position;
		foreach (Transform point in ml_way) {
			while (Vector3.Distance (ob_car.transform.position, point.position) > 0) {
				if (c_MainScr.instance.GameFinish) {
					fin = true;
					yield break;
				}
				ob_car.transform.position = Vector3.MoveTowards (ob_car.transform.position, point.position, speed * Time.deltaTime);
				yield return null;
			}
		}
		if (ob_car == ob_carToMission) {
			miss1 = false;
			ob_carToMission = null;
		} else {
			miss2 = miss4 = false;
			c_MainScr.instance.smoked = false;
			ob_carToMission2 = null;
		}
		game_scr.f_game ();
	}

	/// <summary>
	/// The coins' side check: once a round, picks a side and lets the coins start.
	/// </summary>
	public void f_checkAwAy3 () {
		if (!missCoins) {
			missCoins = true;
			pos_coints = (me_positionPlayer)Random.Range (0, 3);
			c_MainScr.instance.coinsStart = true;
			coins_scr.f_coins ();
		}
	}

	// The rain lasts 90 seconds, as c_game counts it.
	public void f_rainOn () {
		ob_rain.SetActive (true);
		Invoke ("f_rainOff", 90f);
	}

	void f_rainOff () {
		ob_rain.SetActive (false);
		game_scr.f_game ();
	}

	void f_gameFinish () {
		c_MainScr.instance.GameFinish = true;
		c_MainScr.endGame = true;
		pan_scr.f_endGame ();
	}
}
