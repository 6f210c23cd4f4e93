/*
 * Shows DATA.record in this object's Text, refreshed every frame, so a ZerarRecord reset appears
 * on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecordZ : MonoBehaviour {
    public static int recorde;
    private Text text;

    private void Awake() {
        text = GetComponent<Text>();
        recorde = DATA.record;
    }

    void Update() {
        recorde = DATA.record;
        text.text = "" + recorde;
    }
}
