/*
 * Button handler that deletes the saved "Recorde" key and sets the in-memory DATA.record to 0.
 */
using UnityEngine;

public class ZerarRecord : MonoBehaviour {
    public void Zerar() {
        PlayerPrefs.DeleteKey("Recorde");
        DATA.record = 0;
    }
}
