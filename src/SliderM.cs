/*
 * Binds a slider to DATA6.sensVert: Start shows the stored value, and Update copies any change
 * into the static and key "sv".
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderM : MonoBehaviour {
    public Slider sli;

    private void Start() {
        sli.value = DATA6.sensVert;
    }

    void Update() {
        if(sli.value != DATA6.sensVert) {
            DATA6.sensVert = sli.value;
            PlayerPrefs.SetFloat("sv", DATA6.sensVert);
            sli.value = DATA6.sensVert;
        }
    }
}
