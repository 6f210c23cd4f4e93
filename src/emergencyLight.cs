/*
 * Spins the object about y at velo degrees per second; 20 gives a full turn every 18 seconds.
 */
using UnityEngine;

public class emergencyLight : MonoBehaviour {

	public float velo = 20f;
	
	void Update () {
		transform.Rotate(0, velo*Time.deltaTime, 0);
	}
}
