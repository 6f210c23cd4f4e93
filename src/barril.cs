/*
 * Explosive barrel: TiraGas drains Gas, and reaching zero calls Caboom, which spawns explode,
 * plays boom, damages and pushes everything within radius, then removes the barrel.
 */
using UnityEngine;

public class barril : MonoBehaviour {
    public Transform explode;
    public AudioClip boom;

    public float radius = 15.0f;
    public float power = 10.0f;
    public float EnemyDamage = 110f;
    public float PlayerDamage = 30f;
    public float Gas = 10f;

    public void Caboom(){
        Instantiate(explode, transform.position, transform.rotation);
        Vector3 explosionPos = transform.position;
        
        AudioSource.PlayClipAtPoint(boom, transform.position, 5f);

        // A target with several colliders appears once per collider and takes each effect that
        // many times.
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
        foreach (Collider hit in colliders) {
            Enemy1 enemy = hit.transform.GetComponent<Enemy1>();
            if(hit.CompareTag("Enemy") && enemy != null)
            {
                // Enemies take EnemyDamage, only with both the Enemy tag and an Enemy1 component.
                enemy.TiraVida(EnemyDamage);
            }
            if (hit.CompareTag("Player")) {
                PlayerHealth.ApllyDamage(PlayerDamage);
            }
            // Example: 12 against Destructible1's starting Prego of 10 leaves -2, so the wood
            // breaks.
            if (hit.CompareTag("Wood")) {
                hit.GetComponent<Destructible1>().TiraPrego(12f);
            }
            Destructible target1 = hit.transform.GetComponent<Destructible>();
            if (target1 != null)
            {
                target1.GrenadeEffect();
            }
            // An upwards modifier of 3 makes the push act as if the blast came from below, lifting
            // bodies.
            Rigidbody rb = hit.GetComponent<Rigidbody>();
            if (rb != null)
                rb.AddExplosionForce(power, explosionPos, radius, 3.0f);
        }
        Destroy(this.gameObject);
        
    }

    public void TiraGas(float amount){
        // A barrel already blown up takes no more hits before its deferred destroy.
        if(Gas <= 0) return;
        // Example: Gas 10 hit for 4 three times goes 6, 2, -2 and explodes on the third hit.
        Gas -= amount;
        if(Gas <= 0){
            Caboom();
        }
    }
}
