using UnityEngine;

public class WeaponSwitching : MonoBehaviour {
    /// <summary>
    /// Index of the active child: 0 the machine gun, 1 the RPG, 2 the shotgun.
    /// </summary>
    public static int Weapon;

    void Start() {
        Weapon = 0;
        SelectWeapon();
    }

    public void Muda() {
        Weapon++;
        if (Weapon >= transform.childCount) {
            Weapon = 0;
        }
        SelectWeapon();
    }

    void SelectWeapon() {
        for (int i = 0; i < transform.childCount; i++) {
            transform.GetChild(i).gameObject.SetActive(i == Weapon);
        }
    }
}
