/*
 * Spawns batches of one randomly chosen prefab that grow with Eventos.level. While in game and not
 * crashed, it follows the plane at its starting z offset, jumps to a random lane, and after
 * intervalTime spawns Quantidade copies of instancia[instanciaIndex], each at its own random lane.
 * Start queues one Instanciar before the in-game gate applies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectRandomGenerator : MonoBehaviour
{
    public GameObject[] instancia;
    public int instanciaIndex;
    public Vector2[] position;
    public Transform targetPosition;
    private Vector3 initialPos;
    public float intervalTimePosition;
    public float intervalTime;
    public int Quantidade;
    private int quantidadeInicial;
    public int quantidadeLimite;
    public float interDistance;


    // Use this for initialization
    public void Start()
    {
        quantidadeInicial = Quantidade;
        initialPos = transform.position;
        StartCoroutine("Instanciar");
    }

    // Update is called once per frame
    void Update()
    {
        if(!Eventos.inGame)
        {
            return;
        }

        if(targetPosition == null)
        {
            // Needs an object tagged Aviao to exist; it is looked up once and cached.
            targetPosition = GameObject.FindGameObjectWithTag("Aviao").transform;
        }

        if(!Eventos.crashed)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, targetPosition.position.z + initialPos.z);

            StartCoroutine("RandomPosition");
            StartCoroutine("Instanciar");

            if(Quantidade <= quantidadeLimite)
            {
                // The batch size is recomputed every frame while it is within quantidadeLimite.
                // Example: a start of 2 with limit 5 gives 3 at level 1, 6 at level 4, then stays
                // at 6, and the prefab stops being re-rolled.
                Quantidade = quantidadeInicial + Eventos.level;

                // The prefab is re-rolled every frame, so a batch uses whichever index is current
                // when it fires.
                instanciaIndex = Random.Range(0, instancia.Length);
            }
        }
    }

    IEnumerator RandomPosition()
    {
        yield return new WaitForSeconds(intervalTimePosition);

        transform.localPosition = new Vector3(position[Random.Range(0, position.Length)].x, position[Random.Range(0, position.Length)].y, transform.position.z);

        StopCoroutine("RandomPosition");
    }

    IEnumerator Instanciar()
    {
        yield return new WaitForSeconds(intervalTime);

        for (int i = 0; i < Quantidade; i++)
        {
            GameObject instance = Instantiate(instancia[instanciaIndex]);

            // Each copy gets its own random x and y, independent of the spawner's lane, spaced
            // interDistance apart along z.
            instance.transform.position = new Vector3(position[Random.Range(0, position.Length)].x, position[Random.Range(0, position.Length)].y, transform.position.z + (i * interDistance));
            instance.transform.rotation = transform.rotation;
        }

        StopCoroutine("Instanciar");
    }

}
