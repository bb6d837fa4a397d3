using UnityEngine;

public class c_allive : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (transform.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so this object survives scene loads until the game-over flag is
		// raised.
		if(c_MainScr.endGame){
		DestroyImmediate (transform.gameObject);
		}
	}
}
