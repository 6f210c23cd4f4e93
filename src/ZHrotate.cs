/*
 * Menu decoration: spins its object about y at vel degrees per second and plays som at volume vol,
 * then again each time timer2 seconds have passed. Start also unlocks and shows the cursor.
 */
using System.Collections;
using UnityEngine;

public class ZHrotate : MonoBehaviour {
    public float vel;
    public float vol;
    public float timer2;
    public AudioClip som;
    private AudioSource source;
    private bool toca;
    
    void Start () {
        source = GetComponent<AudioSource>();
        toca = true;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }

    private void FixedUpdate () {
        transform.Rotate (0, vel * Time.deltaTime, 0);
        SomZ();
    }

    private void SomZ(){
        if(toca == true){
            source.PlayOneShot(som, vol);
            toca = false;
            StartCoroutine(Espera());
        }
    }

    private IEnumerator Espera(){
        yield return new WaitForSeconds(timer2);
        toca = true;
    }

}
