/*
 * Button handler that forwards to Muda on the assigned WeaponSwitching.
 */
using UnityEngine;

public class SwapWeap : MonoBehaviour {
    public WeaponSwitching ws;

    public void TrocaArma() {
        ws.Muda();
    }
}
