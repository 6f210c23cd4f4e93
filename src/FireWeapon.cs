using UnityEngine;

public class FireWeapon : MonoBehaviour {
    /// <summary>
    /// Static so tiroRay3 reads the button state without holding a reference.
    /// </summary>
    public static bool tiro;

    void Start() {
        tiro = false;
    }

    public void Fire () {
        tiro = true;
    }

    public void StopFire () {
        tiro = false;
    }
}
