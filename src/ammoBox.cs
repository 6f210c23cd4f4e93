/*
 * Gives the player this box's three ammo amounts, added to ammoManager's shared counts, then
 * removes the box.
 */
using UnityEngine;

public class ammoBox : MonoBehaviour {
    public int bulletsMachine = 50;
    public int bullets12 = 10;
    public int bulletsRPG = 5;

    public void Recompensa() {
        ammoManager.bulletsMachine += bulletsMachine;
        ammoManager.bullets12 += bullets12;
        ammoManager.bulletsRPG += bulletsRPG;
        Destroy(gameObject);
    }
}
