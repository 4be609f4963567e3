using UnityEngine;

public class Rotation : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		// Turns 0.5 degrees per second about Y regardless of frame rate, so a full turn takes 720
		// s.
		transform.Rotate(0, 0.5f * Time.deltaTime, 0);
	}
}
