using UnityEngine;
using UnityEngine.UI;

public class LastScore : MonoBehaviour {
    public static int recorde;
    private Text text;

    private void Awake() {
        text = GetComponent<Text>();
        recorde = DATA1.pontos;
    }

    /// <summary>
    /// Reread each frame so the label follows changes to DATA1.pontos.
    /// </summary>
    void Update() {
        recorde = DATA1.pontos;
        text.text = "" + recorde;
    }
}
