/*
 * Works like Destructible, with its own crash flag and two outcomes: TiraPrego ends in the
 * DVersion prefab and TiraPrego2 in DVersion2. Example: barril hits Wood for 12, so Prego 10 drops
 * to -2 and GrenadeEffect fires.
 */
using UnityEngine;

public class Destructible1 : MonoBehaviour {
    public GameObject DVersion;
    public GameObject DVersion2;
    public float Prego;

    public static bool crash;
    void Start(){
        Prego = 10f;
        crash = false;
    }

    public void GrenadeEffect(){
       Instantiate(DVersion, transform.position, transform.rotation);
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

    public void TiraPrego2(float amount){
        Prego -= amount;
        if(Prego <= 0){
            GrenadeEffect2();
        }
    }
}
