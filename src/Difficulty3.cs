/*
 * Labels the current difficulty every frame by comparing DATA4.zumbi with the inspector values
 * easy and hard, colouring the text a, c or b.
 */
using UnityEngine;
using UnityEngine.UI;

public class Difficulty3 : MonoBehaviour {
    public Color a;
    public Color b;
    public Color c;
    public int easy;
    public int hard;
    private int dificil;

    private Text text;

    private void Awake() {
        text = GetComponent<Text>();
        dificil = DATA4.zumbi;
    }

    void Update() {
        dificil = DATA4.zumbi;

        // Easy is tested first, so if easy equals hard the label reads "easy"; any value matching
        // neither, 0 included, shows "normal".
        if (dificil == easy) {
            text.text = "easy";
            text.color = a;
        } else {
            if (dificil == hard) {
                text.text = "hard";
                text.color = c;
            } else {
                text.text = "normal";
                text.color = b;
            }
        }
    }
}
