/*
 * Holds the car's parts and sounds. Each sound method plays one clip, and each open/close method
 * shows or hides its part. f_checkWindow shows the open window only when the c_paenl panel reports
 * windowOpen.
 */
using UnityEngine;

public class c_car : MonoBehaviour {


	public GameObject ob_winOld;
	public GameObject ob_winNew;
	public GameObject ob_roof;
	public GameObject ob_carOpenKapot;

	public AudioSource aud_fafa;
	public AudioSource aud_HoodUp;
	public AudioSource aud_HoodDown;

	public c_paenl panel_scr;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void f_AudFafa(){
		aud_fafa.Play ();
	}

	public void f_AudHooDUp(){
		aud_HoodUp.Play ();
	}
	public void f_AudHoodDown(){
		aud_HoodDown.Play ();
	}

	/// <summary>
	/// Opening swaps the two window objects, and f_widowClose swaps them back.
	/// </summary>
	public void f_widowOpen(){
		ob_winOld.SetActive (false);
		ob_winNew.SetActive (true);
	}
	public void f_widowClose(){
		ob_winOld.SetActive (true);
		ob_winNew.SetActive (false);
	}
	public void f_roofOpen(){
		ob_roof.SetActive (true);
	}
	public void f_roofClose(){
		ob_roof.SetActive (false);
	}
	public void f_kapotOpen(){
		ob_carOpenKapot.SetActive (true);
	}
	public void f_kapotClose(){
		ob_carOpenKapot.SetActive (false);
	}

	public  void f_checkWindow(){
		if (panel_scr.windowOpen) {
			print ("check a window");
			f_widowOpen ();
		}

	}
}
