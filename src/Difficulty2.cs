/*
 * UI handlers that set the difficulty: each copies its inspector value into static difi and
 * DATA4.zumbi and stores it under "zuzu" without calling PlayerPrefs.Save.
 */
using UnityEngine;

public class Difficulty2 : MonoBehaviour {
    public static int difi;
    public int easy;
    public int normal;
    public int hard;

    void Start() {
        // Takes DATA4.zumbi as it stands when this Start runs.
        difi = DATA4.zumbi;
    }

    public void Easy(){
        difi = easy;
        DATA4.zumbi = easy;
        PlayerPrefs.SetInt("zuzu",DATA4.zumbi);
    }

    public void Normal(){
        difi = normal;
        DATA4.zumbi = normal;
        PlayerPrefs.SetInt("zuzu",DATA4.zumbi);
        
    }

    public void Hard(){
        difi = hard;
        DATA4.zumbi = hard;
        PlayerPrefs.SetInt("zuzu",DATA4.zumbi);
     }
}
