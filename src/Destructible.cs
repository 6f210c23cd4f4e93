/*
 * Breakable prop: when TiraPrego drains Prego to zero or below, or GrenadeEffect is called
 * directly, it swaps itself for the DVersion prefab at the same pose and sets the static crash
 * flag.
 */
using UnityEngine;

public class Destructible : MonoBehaviour {
    public GameObject DVersion;
    public GameObject DVersion2;
    public float Prego;

    public static bool crash;
    void Start(){
        // crash is static, so any instance's Start resets the one flag shared by all of them.
        Prego = 10f;
        crash = false;
    }

    public void GrenadeEffect(){
       Instantiate(DVersion, transform.position, transform.rotation);
       // Destroy takes effect at the end of the frame, so the next line still runs.
       Destroy(gameObject);
       crash = true;
    }

    public void GrenadeEffect2(){
       Instantiate(DVersion2, transform.position, transform.rotation);
       Destroy(gameObject);
       crash = true;
    }

    public void TiraPrego(float amount){
        Prego -= amount;
        if(Prego <= 0){
            GrenadeEffect();
        }
    }
}
