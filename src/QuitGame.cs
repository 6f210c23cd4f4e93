/*
 * Button handler that closes the application; inside the Unity Editor the call is ignored.
 */
using UnityEngine;

public class QuitGame : MonoBehaviour {
    public void QuitG() {
        Application.Quit();
    }
}
