/*
 * Handles taps on the dashboard buttons. Each left click is raycast up to 500 units, and the tag
 * of the hit button picks the action: swap its sprite, play a car animation and play sounds. After
 * any press, b_buttonUse locks every button for 3 s. Green and red toggle the window and roof,
 * publish windowOpen and roofOpen, and close by themselves after 15 s. The other buttons are
 * momentary, and f_buttonOff turns their sprites back off after 2 s.
 */
using UnityEngine;

public class c_paenl : MonoBehaviour {

	public GameObject ob_bt_blue;
	public GameObject ob_bt_green;
	public GameObject ob_bt_yellow;
	public GameObject ob_bt_purple;
	public GameObject ob_bt_red;
	public GameObject ob_bt_orange;
	public GameObject ob_car;
	public Sprite blueOn;
	public Sprite blueOff;
	public Sprite greenOn;
	public Sprite greenOff;
	public Sprite yellowOn;
	public Sprite yellowOff;
	public Sprite orangeOn;
	public Sprite orangeOff;
	public Sprite purpleOn;
	public Sprite purpleOff;
	public Sprite redOn;
	public Sprite redOff;
	/// <summary>
	/// Toggle state of the green and red buttons; b_bt_purple is true only during its 5 s signal.
	/// </summary>
	public bool b_bt_blue = false;
	public bool b_bt_green = false;
	public bool b_bt_yellow= false;
	public bool b_bt_purple = false;
	public bool b_bt_red = false;
	/// <summary>
	/// Read by other scripts: c_game starts no rain while roofOpen is true, and c_car reads
	/// windowOpen.
	/// </summary>
	public bool roofOpen;
	public bool windowOpen;
	/// <summary>
	/// True during the 3 s lock after any press; it also makes the automatic closes wait.
	/// </summary>
	public bool b_buttonUse;

	public AudioSource aud_R;			// радио
	public AudioSource aud_buttonOther;
	public AudioSource aud_RufUp;
	public AudioSource aud_RufDown;
	public AudioSource aud_WinUp;
	public AudioSource aud_WinDown;
	public AudioSource aud_WashWindow;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	RaycastHit hit;
	private Ray m_ray;
	void Update () {
		
		if (Input.GetMouseButtonDown (0)) {
			m_ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (m_ray, out hit, 500f)) {
				// The tag checks are separate ifs, but the first match sets b_buttonUse, so the
				// later checks fail on the same click.
				if (hit.collider.CompareTag ("green button") && b_buttonUse != true) {
				aud_buttonOther.Play ();
					if(b_bt_green!=true){
						windowOpen = true;
						ob_bt_green.GetComponent<SpriteRenderer> ().sprite = greenOn;
						b_bt_green = true;
						ob_car.GetComponent<Animator> ().Play ("raise the window");
						aud_WinUp.Play ();
						// The window closes by itself through f_carWindow 15 s after opening.
						Invoke ("f_carWindow", 15);
						b_buttonUse = true;
						Invoke ("f_carBuutonUse", 3f);
					}

					else
					{
						windowOpen = false;
						ob_bt_green.GetComponent<SpriteRenderer> ().sprite = greenOff;
						b_bt_green = false;
						ob_car.GetComponent<Animator> ().Play ("lower the window");
						aud_WinDown.Play();
						b_buttonUse = true;
						Invoke ("f_carBuutonUse", 3f);
					}

				}
			if (hit.collider.CompareTag ("blue button") && b_buttonUse != true) {
				aud_buttonOther.Play ();

				ob_bt_blue.GetComponent<SpriteRenderer> ().sprite = blueOn;
				ob_car.GetComponent<Animator> ().Play ("radio");

				aud_R.Play ();
			
					// Blue is momentary: its sprite turns off at 2 s, and the lock ends at 3 s.
					Invoke ("f_buttonOff", 2f);
					b_buttonUse = true;
					Invoke ("f_carBuutonUse", 3f);
				
				}
			if (hit.collider.CompareTag ("red button") && b_buttonUse != true) {
					aud_buttonOther.Play ();

					if(b_bt_red!=true){
						roofOpen = true;
						ob_bt_red.GetComponent<SpriteRenderer> ().sprite = redOn;
						ob_car.GetComponent<Animator> ().Play ("raise the roof");
						aud_RufUp.Play ();

						b_bt_red = true;
						// The roof lowers by itself through f_carRoof after 15 s.
						Invoke ("f_carRoof", 15);
						b_buttonUse = true;
						Invoke ("f_carBuutonUse", 3f);
						}
					
					else
				{  
						roofOpen = false;
						ob_bt_red.GetComponent<SpriteRenderer> ().sprite = redOff;
						ob_car.GetComponent<Animator> ().Play ("lower the roof");
						aud_RufDown.Play ();
						b_bt_red = false;
						b_buttonUse = true;
						Invoke ("f_carBuutonUse", 3f);}


				}
			if (hit.collider.CompareTag ("purple button") && b_buttonUse != true) {
					aud_buttonOther.Play ();

				ob_bt_purple.GetComponent<SpriteRenderer> ().sprite = purpleOn;
				ob_car.GetComponent<Animator> ().Play ("blue car signal");
					b_bt_purple = true;

					// b_bt_purple stays true for 5 s, which outlasts the 2 s sprite change.
					Invoke ("f_btPrl", 5f);


					Invoke ("f_buttonOff", 2f);
					b_buttonUse = true;
					Invoke ("f_carBuutonUse", 3f);

				}
			if (hit.collider.CompareTag ("yellow button") && b_buttonUse != true) {
					aud_buttonOther.Play ();

				ob_bt_yellow.GetComponent<SpriteRenderer> ().sprite = yellowOn;
				ob_car.GetComponent<Animator> ().Play ("opening the bonnet");
					Invoke ("f_buttonOff", 2f);
					b_buttonUse = true;
					Invoke ("f_carBuutonUse", 3f);
				}
			if (hit.collider.CompareTag ("orange button") && b_buttonUse != true) {
					aud_buttonOther.Play ();
					ob_bt_orange.GetComponent<SpriteRenderer> ().sprite = orangeOn;
					aud_WashWindow.Play ();
					ob_car.GetComponent<Animator> ().Play ("windscreen wiper");
					Invoke ("f_buttonOff", 2f);
					b_buttonUse = true;
					Invoke ("f_carBuutonUse", 3f);
				}
			}
		}
	}

	/// <summary>
	/// Puts the window and roof back to closed at once, with no lock and no sounds. It also hides
	/// ob_roof1 and ob_roof2.
	/// </summary>
	public void f_endGame(){
		
		roofOpen = false;
		ob_bt_red.GetComponent<SpriteRenderer> ().sprite = redOff;
		ob_roof1.SetActive (false);

		b_bt_red = false;
		ob_roof2.SetActive (false);

		windowOpen = false;
		ob_bt_green.GetComponent<SpriteRenderer> ().sprite = greenOff;
		b_bt_green = false;
		ob_car.GetComponent<Animator> ().Play ("lower the window");

	}


	public void f_btPrl(){
		b_bt_purple = false;
	}
	public GameObject ob_roof1;
	public GameObject ob_roof2;

	public void f_carWindow(){
		
		// Does nothing if the window was already closed. While a press lock is active, it retries
		// every 2 s until the lock ends.
		if (windowOpen == true) {
			if (b_buttonUse != true) {
				
				windowOpen = false;
				ob_bt_green.GetComponent<SpriteRenderer> ().sprite = greenOff;
				b_bt_green = false;
				ob_car.GetComponent<Animator> ().Play ("lower the window");
				// Once c_MainScr.endGame is set, the window closes without its sound.
				if (!c_MainScr.endGame) {
					aud_WinDown.Play ();
				}
			} else {
				Invoke ("f_carWindow", 2f);
			}
		}
	}

	public void f_carRoof(){
		// Same pattern as f_carWindow, applied to the roof.
		if (roofOpen == true) {
			if (b_buttonUse != true) {
				roofOpen = false;
				ob_bt_red.GetComponent<SpriteRenderer> ().sprite = redOff;
				ob_car.GetComponent<Animator> ().Play ("lower the roof");
				if (!c_MainScr.endGame) {
					aud_RufDown.Play ();
				}
				b_bt_red = false;
			} else {
				Invoke ("f_carRoof", 2f);
			}
		}
	}

	/// <summary>
	/// Invoked 3 s after a press to end the lock.
	/// </summary>
	public void f_carBuutonUse(){
		b_buttonUse = false;
	}

	/// <summary>
	/// Resets the four momentary buttons. Green and red keep their sprites because those show
	/// toggle state.
	/// </summary>
	public void f_buttonOff(){
		ob_bt_orange.GetComponent<SpriteRenderer> ().sprite = orangeOff;
		ob_bt_yellow.GetComponent<SpriteRenderer> ().sprite = yellowOff;
		ob_bt_purple.GetComponent<SpriteRenderer> ().sprite = purpleOff;
		ob_bt_blue.GetComponent<SpriteRenderer> ().sprite = blueOff;
	}

}
