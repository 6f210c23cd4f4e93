/*
 * Keeps the score in static pontos across scenes, loading it from PlayerPrefs key "Pontos" on
 * Start, or writing the current value there when the key is absent.
 */
using UnityEngine;

public class DATA1 : MonoBehaviour {
    public static int pontos;
    private GameObject[] datasP;

    private void Awake() {
        datasP = GameObject.FindGameObjectsWithTag("DATA1");

        // When two or more DATA1-tagged objects exist, only the first one found is destroyed.
        if(datasP.Length >= 2) {
            Destroy(datasP[0]);
        }

        DontDestroyOnLoad(this.transform.gameObject);
    }

    void Start () {
		if(PlayerPrefs.HasKey("Pontos")){
            pontos = PlayerPrefs.GetInt("Pontos");
        } else {
            PlayerPrefs.SetInt("Pontos", pontos);
        }
	}

}
