/*
 * Keeps the horizontal look speed sensH across scenes under PlayerPrefs key "sh", loaded on Start
 * or seeded when absent; PlayGame.UpdateValue treats 0 as unset.
 */
using UnityEngine;

public class DATA7 : MonoBehaviour {
    public static float sensH;
    private GameObject[] datasM;

    private void Awake() {
        datasM = GameObject.FindGameObjectsWithTag("DATA7");

        if(datasM.Length >= 2) {
            Destroy(datasM[0]);
        }

        DontDestroyOnLoad(this.transform.gameObject);
    }

    void Start () {
		if(PlayerPrefs.HasKey("sh")){
            sensH = PlayerPrefs.GetFloat("sh");
        } else {
            PlayerPrefs.SetFloat("sh", sensH);
        }
	}

}
