/*
 * Schedules the game's events. Start fills a list with random mission numbers from 0 to 3. f_game
 * reads them one by one and starts rain or one of c_Second's away missions, retrying after 1.5 s
 * while a clashing state is active. f_game2 starts one extra mission after 10 s, and f_coinsGame
 * starts a bonus-coin run again and again.
 */
using UnityEngine;
using System.Collections.Generic;

public class c_game : MonoBehaviour {
	public c_Second second_scr;

	public c_paenl pan_scr;

	public int timeNewGame;
	public bool rain;
	private int nomberOfGame;
	private int missionIndex;
	public c_bonusCoins cooinBonus_scr;

	// Use this for initialization
	void Start () {
		// The int overload of Random.Range excludes its upper bound, so this gives 0 to 4.
		timeNewGame = Random.Range (0, 5);
		Invoke ("f_game", 3f);
		Invoke ("f_game2", 10f);
		f_getMisiions ();
		Invoke ("f_coinsGame", 2f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void f_game2() {
		if (!c_MainScr.instance.GameFinish) {
			if (second_scr.miss1 != true) {
				second_scr.f_checkAwAy ();
			} else {
				if (second_scr.miss2 != true && second_scr.miss4 != true) {
					second_scr.f_checkAwAy2 ();
				} else {
					Invoke ("f_game2", 3f);
				}
			}
		}
	}
	public void f_getMisiions(){
		ml_nomberOfmission.Clear ();
		int a = 0;
		for(;a<50;a++) {
			// Each value is 0 to 3, one for each branch in f_game.
			ml_nomberOfmission.Add (Random.Range (0,4));
			// From index 4 on, a value equal to the one before it gets up to two fresh values
			// inserted ahead of it. The list can therefore grow past 50 entries.
			if(a>3){
				if (ml_nomberOfmission [a] == ml_nomberOfmission [a - 1]) {
					ml_nomberOfmission.Insert(a,Random.Range (0,4));
					if (ml_nomberOfmission [a] == ml_nomberOfmission [a - 1]) {
						ml_nomberOfmission.Insert(a,Random.Range (0,4));
					}
				}
			}
		}
	}
	public void f_game() {
		if (!c_MainScr.instance.GameFinish) {
			nomberOfGame = ml_nomberOfmission [missionIndex];
			missionIndex++;
			// Only the first 40 entries are read before the index wraps back to 0.
			if (missionIndex == 40) {
				missionIndex = 0;
			}
			if (nomberOfGame == 0) {
				// Rain needs missions 3 and 4 off, the roof closed and no rain already falling;
				// f_rain clears the flag after 90 s.
				if (second_scr.miss3 != true && pan_scr.roofOpen != true && second_scr.miss4 != true && rain != true) {
					rain = true;
					second_scr.f_rainOn ();
					Invoke ("f_rain", 90f);
				} else {
					Invoke ("f_game", 1.5f);
				}
			}
			if (nomberOfGame == 1) {
				if (second_scr.miss1 != true) {
					second_scr.f_checkAwAy ();
				} else {
					
					Invoke ("f_game", 1.5f);
				}
			}
			if (nomberOfGame == 2) {
				if (second_scr.miss2 != true && second_scr.miss4 != true) {
					second_scr.f_checkAwAy2 ();
				} else {
					
					Invoke ("f_game", 1.5f);
				}
			}
			if (nomberOfGame == 3) {
				// Missions 2 and 4 exclude each other, as in the branch above.
				if (second_scr.miss4 != true && second_scr.miss2!= true) {
					second_scr.f_checkAwAy4 ();
				} else {
					Invoke ("f_game", 1.5f);
				}
			}			
		}
	}
	public List<int> ml_nomberOfmission = new List<int> ();

	public void f_rain() {
		rain = false;
	}
	public void f_coinsGame(){
		second_scr.missCoins = false;
		cooinBonus_scr.f_misCoinsStart ();
		// Reschedules itself; the int range gives a delay of 15 to 29 s.
		Invoke ("f_coinsGame", Random.Range (15,30));
	}


}
