using UnityEngine;

public class c_smokeForCar : MonoBehaviour {


	public GameObject ob_car;
	public GameObject ob_smoke;
	public c_Second scnd_scr;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	// Once the game ends, every car except the mission cars is moved off-screen to x -30 and set
	// idle.
	if (c_MainScr.instance.GameFinish && scnd_scr.ob_carToMission2 != ob_car && scnd_scr.ob_carToMission != ob_car) {
			ob_car.transform.position = new Vector3 (-30,0,0);
			ob_car.GetComponentInChildren<Animator> ().Play ("idle");
		}


		// Smoke shows only on the second mission car while the manager's smoke flag is set.
		if (c_MainScr.instance.smoked == true && scnd_scr.ob_carToMission2 == ob_car) {
			f_smokeOn ();
		} else {
			f_smokeOff ();
		}
	}
	public void f_palaySound(){

	}
	public void f_smokeOn(){
		ob_smoke.SetActive (true);
		ob_smoke.GetComponent<Animator> ().Play ("smoke");
	}
	public void f_smokeOff(){
		ob_smoke.GetComponent<Animator> ().Play ("stop");
		ob_smoke.SetActive (false);
	}
}
