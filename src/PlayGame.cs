/*
 * Main-menu logic: PlayJogo zeroes the saved score, fills in the difficulty and any sensitivity
 * still at 0 with inspector defaults, saves, and shows the sensitivities on sliders s1 to s3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayGame : MonoBehaviour {
    public int maxZumbi;
    public int sensVertical;
    public int sensHorizontal;
    public int sensMoviment;

    public Slider s1;
    public Slider s2;
    public Slider s3;

    public void PlayJogo()
    {
       // The key ends up present with 0, so DATA1 loads 0 instead of seeding it.
       PlayerPrefs.DeleteKey("Pontos");
       DATA1.pontos = 0;
        
        PlayerPrefs.SetInt("Pontos", DATA1.pontos);

       // 0 means no difficulty was chosen or loaded.
       if (DATA4.zumbi == 0) {
            DATA4.zumbi = maxZumbi;
            PlayerPrefs.SetInt("zuzu", DATA4.zumbi);
        }
        
       PlayerPrefs.Save();
       UpdateValue();
    }

    public void ResetSens() {
        // Slider.value clamps to each slider's range, and these values reach DATA6 to DATA8 only
        // through whatever watches the sliders, such as SliderM.
        s1.value = sensVertical;
        s2.value = sensHorizontal;
        s3.value = sensMoviment;
    }

    public void UpdateValue() {
        if (DATA6.sensVert == 0) {
            DATA6.sensVert = sensVertical;
            PlayerPrefs.SetFloat("sv",sensVertical);
            PlayerPrefs.Save();
        }
        if (DATA7.sensH == 0) {
            DATA7.sensH = sensHorizontal;
            PlayerPrefs.SetFloat("sh",sensHorizontal);
            PlayerPrefs.Save();
        }

        if (DATA8.sensM == 0) {
            DATA8.sensM = sensMoviment;
            PlayerPrefs.SetFloat("sm",sensMoviment);
            PlayerPrefs.Save();
        }
        s1.value = DATA6.sensVert;
        s2.value = DATA7.sensH;
        s3.value = DATA8.sensM;
       
    }
}
