/*
 * Laser sight: each frame a raycast up to DistanciaDoLaser draws this object's LineRenderer from
 * its position to the hit point, or to the full ray length on a miss, and moves a red point light
 * on LuzCollider to that end.
 */
using UnityEngine;

public class laser : MonoBehaviour
{

    public GameObject LuzCollider;
    Vector3 posicLuz;
    public int DistanciaDoLaser = 500;
    public float LarguraInicial = 0.02f;
    public float LarguraFinal = 0.1f;

    void Start()
    {
        // The light is created here with a range of 0.8, so it lights only a small spot around the
        // beam's end.
        LuzCollider.AddComponent<Light>();
        LuzCollider.GetComponent<Light>().intensity = 8f;
        LuzCollider.GetComponent<Light>().bounceIntensity = 8f;
        LuzCollider.GetComponent<Light>().range = 0.8f;
        LuzCollider.GetComponent<Light>().color = Color.red;
        posicLuz = new Vector3(-0.1f, 0, 0);
    }

    void Update()
    {

        Vector3 rayEnd = transform.position + transform.forward * DistanciaDoLaser;
        RaycastHit hit;

        if (Physics.Raycast(transform.position, transform.forward, out hit, DistanciaDoLaser))
        {
            GetComponent<LineRenderer>().SetPosition(0, transform.position);
            GetComponent<LineRenderer>().SetPosition(1, hit.point);
            // Subtracting (-0.1, 0, 0) shifts the light 0.1 along world +x from the hit point.
            LuzCollider.transform.position = hit.point - posicLuz;
        }

        else
        {
            GetComponent<LineRenderer>().SetPosition(0, transform.position);
            GetComponent<LineRenderer>().SetPosition(1, rayEnd);
            LuzCollider.transform.position = rayEnd;
        }
    }
}
