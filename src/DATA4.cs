/*
 * Keeps the difficulty value zumbi across scenes under PlayerPrefs key "zuzu", loaded on Start or
 * written there when absent; Difficulty2 and PlayGame change it.
 */
using UnityEngine;

public class DATA4 : MonoBehaviour {
    public static int zumbi;
    private GameObject[] datasP;

    private void Awake() {
        datasP = GameObject.FindGameObjectsWithTag("DATA4");

        if(datasP.Length >= 2) {
            Destroy(datasP[0]);
        }

        DontDestroyOnLoad(this.transform.gameObject);
    }

    void Start () {
		if(PlayerPrefs.HasKey("zuzu")){
            zumbi = PlayerPrefs.GetInt("zuzu");
        } else {
            PlayerPrefs.SetInt("zuzu", zumbi);
        }
	}

}
