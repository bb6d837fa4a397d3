using UnityEngine;

public class c_particle : MonoBehaviour {

	public ParticleSystem ps1;
	// Update is called once per frame
	void LateUpdate () {
		// Checked after the frame's update; removes only the particle component, not its object.
		if (!ps1.IsAlive ()) {
			Destroy (ps1);
		}
	}
}
