/*
 * Binds a slider to DATA8.sensM: Start shows the stored value, and Update copies any change into
 * the static and key "sm".
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderM2 : MonoBehaviour {
    public Slider sli;

    private void Start() {
        sli.value = DATA8.sensM;
    }

    void Update() {
        if(sli.value != DATA8.sensM) {
            DATA8.sensM = sli.value;
            PlayerPrefs.SetFloat("sm", DATA8.sensM);
            sli.value = DATA8.sensM;
        }
    }
}
