using UnityEngine;

public class DATA : MonoBehaviour {
    public static int record;
    private GameObject[] datasP;

    private void Awake() {
        datasP = GameObject.FindGameObjectsWithTag("DATA");

        // As in DATA1, the first DATA-tagged object found gives way to this one.
        if(datasP.Length >= 2) {
            Destroy(datasP[0]);
        }

        DontDestroyOnLoad(this.transform.gameObject);
    }

    void Start () {
        // A saved record wins; otherwise the current static value is stored.
        if(PlayerPrefs.HasKey("Recorde")){
            record = PlayerPrefs.GetInt("Recorde");
        } else {
            PlayerPrefs.SetInt("Recorde", record);
        }
    }

}
