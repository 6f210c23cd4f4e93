using UnityEngine;

public class Enemy1 : MonoBehaviour {
    public float vida = 100f;
    private bool morto;

    public void TiraVida(float amount) {
        vida -= amount;
        // Only the first fall to zero scores, however many hits land before the zombie is removed.
        if (vida <= 0 && !morto) {
            morto = true;
            DATA1.pontos++;
            PlayerPrefs.SetInt("Pontos", DATA1.pontos);
            if (DATA1.pontos > DATA.record) {
                DATA.record = DATA1.pontos;
                PlayerPrefs.SetInt("Recorde", DATA.record);
            }
            Destroy(gameObject);
        }
    }
}
