/*
 * f_gameStart loads scene index 2. f_famalyGoHome sets c_MainScr's ob_b_bottons, hides the family
 * inside the car and plays the family's outFromCar animation.
 */
using UnityEngine;

public class c_carFirstPage : MonoBehaviour {
	public GameObject ob_famaly;
	public GameObject buttons;
	public GameObject ob_famalyIncar;

	public Vector3 temp_scale;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void f_gameStart(){
		Application.LoadLevel (2);
	}


	public void f_famalyGoHome(){
		c_MainScr.instance.ob_b_bottons = true;
		ob_famalyIncar.SetActive (false);
		ob_famaly.GetComponent<Animator>().Play ("outFromCar");
	}

	void f_palyAnim(){
		buttons.SetActive (true);
	}

	public void f_offFamaly(){
	}

}
