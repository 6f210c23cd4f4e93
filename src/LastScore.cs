/*
 * Shows DATA1.pontos in this object's Text, re-read every frame so that score changes appear at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

public class LastScore : MonoBehaviour {
    public static int pontos;
    private Text text;

    private void Awake() {
        text = GetComponent<Text>();
        pontos = DATA1.pontos;
    }

    void Update() {
        pontos = DATA1.pontos;
        text.text = "" + pontos;
    }
}
