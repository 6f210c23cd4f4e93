/*
 * Adds this box's cura to the player's shared health, then removes the box.
 */
using UnityEngine;

public class medicalBox : MonoBehaviour {
    public float cura = 25f;

    public void Recompensa() {
        PlayerHealth.vida += cura;
        Destroy(gameObject);
    }
}
