/*
 * Loops the car sound while this car is one of c_Second's two mission cars and the mission is not
 * finished, and stops it otherwise. f_busFafa plays the horn that matches the object's tag.
 */
using UnityEngine;

public class c_carSignal : MonoBehaviour {

	public AudioSource audBusFafa;
	public AudioSource audRacFafa;
	public AudioSource audTravFafa;
	public AudioSource audPolicFafa;
	public AudioSource audMailFafa;


	public AudioSource sound_car;
	public GameObject ob_car;
	public c_Second scnd_scr;
	public bool key;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if((ob_car == scnd_scr.ob_carToMission && scnd_scr.fin!=true) || (ob_car == scnd_scr.ob_carToMission2 && scnd_scr.fin!=true))
		{
			// key marks the loop as started, so Play is not called again each frame, which would
			// restart the clip.
			if (key!=true) {
				f_playAud ();
			}
		} else {
			// Clearing key lets the loop start again the next time this car becomes a mission car.
			key = false;
			sound_car.Stop ();
			sound_car.GetComponent<AudioSource> ().loop = false;
		}
	}
	public void f_playAud(){
		sound_car.GetComponent<AudioSource> ().loop = true;
		key = true;
		sound_car.Play ();
	}


	/// <summary>
	/// An object whose tag matches none of these plays nothing.
	/// </summary>
	public void f_busFafa(){
		if (gameObject.tag == "bus" ) {
			audBusFafa.Play ();
		}
		if (gameObject.tag == "mail" ) {
			audMailFafa.Play ();
		}
		if (gameObject.tag == "police" ) {
			audPolicFafa.Play ();
		}
		if (gameObject.tag == "traveler" ) {
			audTravFafa.Play ();
		}
		if (gameObject.tag == "racing" ) {
			audRacFafa.Play ();
		}

}
}
