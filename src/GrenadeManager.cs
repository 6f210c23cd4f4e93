using UnityEngine;
using UnityEngine.UI;

public class GrenadeManager : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance and readable from other classes; each Awake resets it to 3.
    /// </summary>
    public static int ammoCount;
    private Text text;
    public Color um;
    public Color dois;

    void Awake()
    {
        text = GetComponent<Text>();
        ammoCount = 3;
    }
    private void Update()
    {
        text.text = string.Empty + ammoCount;

        // Any positive count shows in um; zero or a negative count shows in dois.
        if(ammoCount > 0)
        {
            text.color = um;
        }
        else
        {
            text.color = dois;
        }
    }
}
