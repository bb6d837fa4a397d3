/*
 * When an object named car touches a coin, it plays a sound, adds one to c_MainScr's resultCoins
 * and removes the coin after 0.5 s while the take animation plays.
 */
using UnityEngine;

public class c_coinsDell : MonoBehaviour {

	public c_Second sec_scr;
	public c_bonusCoins coinsMain_scr;
	public GameObject star;
	public GameObject star1;
	public GameObject shadow;
	public ParticleSystem ef1;
	public AudioSource audStar;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider other){
		if (other.name == "car") {
			audStar.Play ();
			c_MainScr.instance.resultCoins++;
			Invoke ("f_dell", 0.5f);
			star1.GetComponent<Animator> ().Play ("moneyTake");
		}
			// Hitting any of the three start markers removes the coin at once, with no score
			// added.
			if (other.name == "top_start" || other.name == "center_start" || other.name == "down_start") {
			f_dell ();
		}

	}

	public void f_dell(){
		Destroy (star.gameObject);
	}

}
