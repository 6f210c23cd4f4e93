/*
 * Button handlers that load the phase scenes by name; each name must be in the build's scene list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadFases : MonoBehaviour
{
    public void Fase1()
    {
        SceneManager.LoadScene("fase01");
    }

    public void Fase2()
    {
        SceneManager.LoadScene("fase02");
    }

    public void Fase3()
    {
        SceneManager.LoadScene("fase03");
    }
}
