/*
 * Acts as one ground segment: when the plane enters its trigger during a live run, it spawns the
 * next segment ahead, and when the plane leaves, it destroys itself. This keeps a fixed number of
 * segments ahead of the plane.
 */
using UnityEngine;

public class Cenario : MonoBehaviour
{
    public bool cenarioAleatorio;
    public GameObject[] cenario;
    private int indexCenario;
    public Collider colisorPrincipal;

    public float distancioProximoCenario;

    void Start()
    {
        // distanciaSpawn is segment length times profundidade, so the new piece lands just past
        // all the pieces already placed: length 100 and profundidade 5 give 500.
        distancioProximoCenario = InstanciarCenario.distanciaSpawn;
        indexCenario = 0;
        colisorPrincipal = GetComponent<Collider>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!Eventos.inGame)
        {
            return;
        }

        // A random index is drawn on every trigger entry, even when cenarioAleatorio later selects
        // cenario[0].
        indexCenario = Random.Range(0, cenario.Length);

        if (other.tag == "Aviao" && !Eventos.crashed)
        {
            if (cenarioAleatorio)
            {
                Instantiate(cenario[indexCenario], new Vector3(transform.position.x, transform.position.y, transform.position.z + distancioProximoCenario), transform.rotation);
            }

            else
            {
                Instantiate(cenario[0], new Vector3(transform.position.x, transform.position.y, transform.position.z + distancioProximoCenario), transform.rotation);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // Any exit by the plane destroys the segment, whether or not the run is live.
        if(other.tag == "Aviao")
        Destroy(gameObject);
    }
}
