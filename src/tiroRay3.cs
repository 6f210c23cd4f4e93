/*
 * Fires a hitscan shot from the centre of fpsCam while spending ammoManager.bulletsRPG.
 * FixedUpdate calls Fire while the player is alive. Fire requires ammo, an unscaled timeScale of
 * 1, FireWeapon.tiro and an elapsed rate limit, then sets shot, runs Shoot, plays the shot
 * animation, starts Espera and takes one round. Shoot raycasts and, by the tag of the collider
 * hit, spawns an impact prefab facing along the surface normal or calls Enemy1, Destructible1,
 * barril or Destructible methods. The static shot and espera flags are shared with other scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tiroRay3 : MonoBehaviour {

	public ParticleSystem mflash;
	public GameObject impEffectEnemy;
	public GameObject impEffectWall;
    public GameObject impEffectMetal;
    public GameObject impEffectWood;
    public GameObject impEffectWood2;
    public GameObject impEffectTank;
    public float fireRate = 15f;
	public float damage = 10f;
	public float nextFire;
    public float timeImpact = 0.5f;
    public float wallImpact = 1f;
	private Animator anin = null;
	public Camera fpsCam;
    public float timer2 = 1f;
    /// <summary>
    /// Static flags, reset in Start so a reloaded scene begins with both false.
    /// </summary>
    public static bool shot = false;
    public static bool espera = false;
      
    void Start()
	{
        espera = false;
        shot = false;
        anin = GetComponent<Animator>();
	}

	void FixedUpdate()
	{
		if (PlayerHealth.isDead == false)
		{
			Fire();
		}
	}

	void Shoot()
	{
        mflash.Play ();
		   
		// Viewport (0.5, 0.5) is the screen centre; with no distance given, the raycast has no
		// range limit.
		Ray ray = fpsCam.ViewportPointToRay(new Vector3(0.5f,0.5f,0));
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit))
		{
			// Each collider has a single tag, so at most one of these independent branches acts
			// per hit.
			if(hit.collider.gameObject.tag == "Enemy")
			{
				Enemy1 enemy = hit.transform.GetComponent<Enemy1>();
				// The impact effect is spawned only when an Enemy1 component is found.
				if (enemy != null)
				{
				enemy.TiraVida(50f);
					GameObject impactGO = Instantiate(impEffectEnemy, hit.point, Quaternion.LookRotation(hit.normal));
					Destroy(impactGO, timeImpact);
				}
			}
            if (hit.collider.gameObject.tag == "Wall")
            {
                GameObject impactGO = Instantiate(impEffectWall, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(impactGO, wallImpact);

            }
            if (hit.collider.gameObject.tag == "Metal")
            {
                GameObject impactGO = Instantiate(impEffectMetal, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(impactGO, wallImpact);

            }
            if (hit.collider.gameObject.tag == "Wood")
            {
                GameObject impactGO = Instantiate(impEffectWood2, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(impactGO, wallImpact);
                Destructible1 wood = hit.transform.GetComponent<Destructible1>();
                if (wood != null)
                {
                    wood.TiraPrego2(4f);
                }
            }
            if (hit.collider.gameObject.tag == "Wooden")
            {
                GameObject impactGO = Instantiate(impEffectWood, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(impactGO, wallImpact);
            }
            if (hit.collider.gameObject.tag == "Gas")
            {
                GameObject impactGO = Instantiate(impEffectTank, hit.point, Quaternion.LookRotation(hit.normal));
                Destroy(impactGO, wallImpact);
            }
            // The Barril and Glass branches spawn no impact prefab and only call the component's
            // own method.
            if (hit.collider.gameObject.tag == "Barril")
            {
                barril bang = hit.transform.GetComponent<barril>();
                {
                    if (bang != null)
                    {
                        bang.Caboom();
                    }
                }
            }
            if (hit.collider.gameObject.tag == "Glass")
            {
                Destructible glass = hit.transform.GetComponent<Destructible>();
                {
                    if (glass != null)
                    {
                        glass.GrenadeEffect2();
                    }
                }
            }
        }
	}

	void Fire()
	{

        // Requiring timeScale exactly 1 stops firing while paused or in slowed time.
        if (ammoManager.bulletsRPG > 0 && Time.timeScale == 1)
        {
            if (FireWeapon.tiro)
            {


                if (Time.time > nextFire)

                {

                    // With fireRate 15 the gap is 1/15 ≈ 0.067 s, but since Fire runs in
                    // FixedUpdate the real spacing is rounded up to whole fixed steps.
                    nextFire = Time.time + 1f / fireRate;
                    shot = true;
                    Shoot();
                    anin.Play("PistolShot");
                    StartCoroutine(Espera());
                    // Taken after Shoot, so a count of 1 still fires its last round before
                    // reaching 0.
                    ammoManager.bulletsRPG--;

                }
            }
        }
	}

    IEnumerator Espera()
        {
        // Each shot starts its own coroutine, so an earlier one can set espera back to false while
        // a later shot's wait is still running.
        espera = true;
        yield return new WaitForSeconds(timer2);
        espera = false;
        }


}
