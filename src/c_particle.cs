using UnityEngine;

public class c_particle : MonoBehaviour {

	public ParticleSystem ps1;
	// Update is called once per frame
	void LateUpdate () {
		// Checked after the frame's update; removes the particle component and this script, not
		// their object.
		if (!ps1.IsAlive ()) {
			Destroy (ps1);
			Destroy (this);
		}
	}
}
