/*
 * The in-game twin of ObjectGeneratorMenuOtimizado, gated on Eventos.inGame instead of its
 * absence; it does not check Eventos.crashed. After intervaloTempo it builds a pool of quantidade
 * random prefabs once. Each later RandomPosition pass jumps the spawner to a random lane and
 * brings back any inactive pooled objects as a row ahead. The spawner follows the plane at its
 * starting z offset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectGeneratorOtimizado : MonoBehaviour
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
    // Use this for initialization
    void Start()
    {
        initialPos = transform.position.z;
    }

    void FixedUpdate()
    {
        if (!Eventos.inGame)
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

        // initialPos holds the spawner's start z, so the gap to the plane stays constant as the
        // plane moves forward.
        transform.position = new Vector3(transform.position.x, transform.position.y, initialPos + targetPosition.position.z);

    }

    IEnumerator RandomPosition()
    {
        yield return new WaitForSeconds(intervaloTempo);

        // The lane's x and y come from separately chosen entries of position.
        transform.localPosition = new Vector3(position[Random.Range(0, position.Length)].x, position[Random.Range(0, position.Length)].y, transform.position.z);

        for (int i = 0; i < objetosInstanciados.Length; i++)
        {
            // Active objects are left alone, so only recycled ones are laid out again, slot i at
            // i*interDistancia along z.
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
        if (objetosInstanciados.Length < quantidade)
        {
            objetosInstanciados = new GameObject[quantidade];

            for (int i = 0; i <= objetosInstanciados.Length - 1; i++)
            {
                // Prefabs are chosen at random per slot, so the pool's mix is set once here.
                objetosInstanciados[i] = Instantiate(instancia[Random.Range(0, instancia.Length)], transform.position, transform.rotation);
                objetosInstanciados[i].transform.position =  new Vector3(transform.position.x, transform.position.y, transform.position.z + (i * interDistancia));
            }
        }

        StopCoroutine("Instanciar");
    }
}
