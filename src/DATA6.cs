/*
 * Keeps the vertical look speed sensVert across scenes under PlayerPrefs key "sv", loaded on Start
 * or seeded when absent; PlayGame.UpdateValue treats 0 as unset.
 */
using UnityEngine;

public class DATA6 : MonoBehaviour {
    public static float sensVert;
    private GameObject[] datasM;

    private void Awake() {
        datasM = GameObject.FindGameObjectsWithTag("DATA6");

        if(datasM.Length >= 2) {
            Destroy(datasM[0]);
        }

        DontDestroyOnLoad(this.transform.gameObject);
    }

    void Start () {
		if(PlayerPrefs.HasKey("sv")){
            sensVert = PlayerPrefs.GetFloat("sv");
        } else {
            PlayerPrefs.SetFloat("sv", sensVert);
        }
	}

}
