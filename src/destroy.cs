/*
 * Schedules its object's removal tempo seconds ahead, 5 by default; the call repeats every frame.
 */
using UnityEngine;

public class destroy : MonoBehaviour {

	public float tempo = 5f;
	void Update () {
		Destroy(gameObject, tempo);
	}
}
