/*
 * Runs a bonus-coin run. f_misCoinsStart schedules f_coins, which spawns six coins under
 * cointsParent at the third waypoint of c_Second's ml_wayForCarMIiss3, but only when c_MainScr and
 * c_Second allow it. It then starts f_cointMoov to slide the group to the left. Update watches the
 * group, and once it is within 0.5 of endCoins it destroys abr, parks the parent off-screen at x
 * -50 and clears the flags so that a new run can begin.
 */
using UnityEngine;
using System.Collections;

public class c_bonusCoins : MonoBehaviour {

	public c_MainScr mc_scr;
	public GameObject coins;
	public c_Second second_scr;
	public GameObject abr;
	public GameObject cointsParent;
	public Transform mainParent;
	public Vector3 endCoins;
	public bool coinsMoov;

	// Use this for initialization
	void Start () {
}
	
	// Update is called once per frame
	void Update () {
		if (Vector3.Distance(cointsParent.transform.position,endCoins)<0.5f) {
			Destroy (abr.gameObject);
			// Setting pos_coints back to notUse makes f_coins refuse to spawn until c_Second
			// assigns a lane again.
			second_scr.pos_coints = c_Second.me_positionPlayer.notUse;
			cointsParent.transform.position = new Vector3(-50,0,0);
			StopCoroutine ("f_cointMoov");
			coinsMoov = false;
			second_scr.missCoins = false;
		}
	}

	public void f_misCoinsStart(){
		second_scr.Invoke ("f_checkAwAy3",1.2f);
		Invoke ("f_coins",1);
	}
	public void f_coins(){
		int a = 0;
		c_MainScr.instance.missCoins = false;
		// Spawning needs coinsStart, a lane in pos_coints and an unfinished game. coinsStart is
		// cleared at once, so a repeat call spawns nothing until it is set again.
		if (c_MainScr.instance.coinsStart & second_scr.pos_coints != c_Second.me_positionPlayer.notUse &!c_MainScr.instance.GameFinish) {
			c_MainScr.instance.coinsStart = false;			
			cointsParent.transform.position = second_scr.ml_wayForCarMIiss3 [2].transform.position;
			Vector3 posForCoin = second_scr.ml_wayForCarMIiss3 [2].transform.position;
			// Six coins are placed 2 units apart. From a waypoint at x 0 they land at x 2, 4, 6,
			// 8, 10 and 12.
			while (a<6) {
				a++;
				posForCoin.x += 2f;
				abr = Instantiate(coins,posForCoin,coins.transform.rotation) as GameObject;
				abr.transform.parent = cointsParent.transform;
			}
			if (coinsMoov == false) {
				StartCoroutine ("f_cointMoov");
				coinsMoov = true;
			}

		} else {
			// When no run is moving, the lane check in c_Second is retried after 1.2 s.
			if (coinsMoov == false) {
				second_scr.Invoke ("f_checkAwAy3",1.2f);
			}
		}
	}

	public IEnumerator f_cointMoov(){
		endCoins = second_scr.ml_wayForCarMIiss3 [0].position;
		endCoins.x -=10;
		while (Vector3.Distance(cointsParent.transform.position,endCoins)>0.01f) {
			if (!c_MainScr.instance.GameFinish) {
				cointsParent.transform.position = Vector3.MoveTowards (cointsParent.transform.position, endCoins, Time.deltaTime * 3f);
			} else {
				// Once the game has finished, the group snaps to the target, so the 0.5 check in
				// Update fires on the next frame.
				cointsParent.transform.position = endCoins;
				second_scr.missCoins = false;
			}
			yield return null;
		}
	}
}
