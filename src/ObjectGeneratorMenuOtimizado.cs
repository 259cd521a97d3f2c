/*
 * Runs only while not in game and works with a pool instead of new objects each time. After
 * intervaloTempo, Instanciar builds the pool of quantidade random prefabs. RandomPosition moves
 * the spawner to a random lane and reactivates any pooled object that has been switched off,
 * laying them out in a row ahead. Between these steps, the spawner keeps its starting z offset
 * from the plane.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectGeneratorMenuOtimizado : MonoBehaviour
{
    [Header("Prefab para instanciar")]
    public GameObject[] instancia;
    public float intervaloTempo;
    public GameObject[] objetosInstanciados;
    public Vector2[] position;
    public int quantidade, quantidadeMaxima;
    public int interDistancia;
    public Transform targetPosition;
    public float initialPos;


    void Start()
    {
        initialPos = transform.position.z;
    }

    void FixedUpdate()
    {
        // This is the opposite gate to ObjectGeneratorOtimizado, so the two never spawn at the
        // same time.
        if (Eventos.inGame)
        {
            return;
        }


        StartCoroutine("Instanciar");
        StartCoroutine("RandomPosition");

        if (targetPosition == null)
        {
            // Needs an object tagged Aviao to exist; it is looked up once and cached.
            targetPosition = GameObject.FindGameObjectWithTag("Aviao").transform;

        }

        // Example: a start z of 50 and the plane at z 200 place the spawner at z 250.
        transform.position = new Vector3(transform.position.x, transform.position.y, initialPos + targetPosition.position.z);
    }

    IEnumerator RandomPosition()
    {
        yield return new WaitForSeconds(intervaloTempo);

        // x and y are drawn independently, so a lane may mix coordinates from two entries.
        transform.localPosition = new Vector3(position[Random.Range(0, position.Length)].x, position[Random.Range(0, position.Length)].y, transform.position.z);

        for (int i = 0; i < objetosInstanciados.Length; i++)
        {
            // Only inactive entries are moved, so objects still in use stay where they are. Slot i
            // goes i*interDistancia ahead, e.g. slot 2 with a spacing of 10 lands 20 units ahead.
            if (!objetosInstanciados[i].activeSelf)
            {
                objetosInstanciados[i].transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + (i * interDistancia));
                objetosInstanciados[i].SetActive(true);
            }
        }

        StopCoroutine("RandomPosition");
    }

    IEnumerator Instanciar()
    {

        yield return new WaitForSeconds(intervaloTempo);

        // The pool is built only while its length is below quantidade, so after it is built no
        // further rebuild happens.
        if(objetosInstanciados.Length < quantidade)
        {
            // Each slot takes a prefab picked at random from instancia, so the mix is fixed once
            // the pool is built.
            objetosInstanciados = new GameObject[quantidade];

            for (int i = 0; i <= objetosInstanciados.Length - 1; i++)
            {
                objetosInstanciados[i] = Instantiate(instancia[Random.Range(0, instancia.Length)], transform.position, transform.rotation);
                objetosInstanciados[i].transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + (i * interDistancia));
            }
        }

        StopCoroutine("Instanciar");
    }


}
