/*
 * Binds a slider to DATA7.sensH: Start shows the stored value, and Update copies any change into
 * the static and key "sh".
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderM1 : MonoBehaviour {
    public Slider sli;

    private void Start() {
        sli.value = DATA7.sensH;
    }

    void Update() {
        if(sli.value != DATA7.sensH) {
            DATA7.sensH = sli.value;
            PlayerPrefs.SetFloat("sh", DATA7.sensH);
            sli.value = DATA7.sensH;
        }
    }
}
