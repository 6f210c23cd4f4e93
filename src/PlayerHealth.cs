using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour
{
    /// <summary>
    /// Static, so the barrel, the weapons and the medical boxes share one value; Awake resets it on
    /// each load.
    /// </summary>
    public static float vida;
    public static bool isDead;
    private Text text;

    void Awake()
    {
        text = GetComponent<Text>();
        vida = 100f;
        isDead = false;
    }

    public static void ApllyDamage(float amount)
    {
        vida -= amount;
        if (vida <= 0)
        {
            isDead = true;
        }
    }

    private void Update()
    {
        text.text = string.Empty + vida;
    }
}
