/*
 * Menu panel switcher: Awake hides the control, start and sensitivity panels, and each
 * Mostrar/Hide pair shows or hides one of them without touching the others, so several can be open
 * at once.
 */
using UnityEngine;

public class menuPanel : MonoBehaviour {
    
    public GameObject ControlPanel;
    public GameObject StartPanel;
    public GameObject SensPanel;

    void Awake(){
        ControlPanel.SetActive(false);
        StartPanel.SetActive(false);
        SensPanel.SetActive(false);
    }

   
    public void MostrarPainel(){
    	ControlPanel.SetActive(true);
    }

    public void HidePainel(){
    	ControlPanel.SetActive(false);
    }

    public void MostrarSPainel(){
        StartPanel.SetActive(true);
    }

    public void HideSPainel(){
        StartPanel.SetActive(false);
    }

    public void MostrarSensPainel() {
        SensPanel.SetActive(true);
    }

    public void HideSensPainel() {
        SensPanel.SetActive(false);
    }
}
