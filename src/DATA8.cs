/*
 * Keeps the walking speed sensM across scenes under PlayerPrefs key "sm", loaded on Start or
 * seeded when absent; PlayGame.UpdateValue treats 0 as unset.
 */
using UnityEngine;

public class DATA8 : MonoBehaviour {
    public static float sensM;
    private GameObject[] datasM;

    private void Awake() {
        datasM = GameObject.FindGameObjectsWithTag("DATA8");

        if(datasM.Length >= 2) {
            Destroy(datasM[0]);
        }

        DontDestroyOnLoad(this.transform.gameObject);
    }

    void Start () {
		if(PlayerPrefs.HasKey("sm")){
            sensM = PlayerPrefs.GetFloat("sm");
        } else {
            PlayerPrefs.SetFloat("sm", sensM);
        }
	}

}
