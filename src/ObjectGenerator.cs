/*
 * While in game and not crashed, keeps this spawner at a fixed z offset from the plane. Two
 * delayed coroutines move it to a random lane from position and spawn a row of Quantidade copies
 * of instancia. Update starts fresh copies of both coroutines every frame, and each acts after its
 * own delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectGenerator : MonoBehaviour
{
    public GameObject instancia;
    public Vector2[] position;
    public Transform targetPosition;
    private Vector3 initialPos;
    public float intervalTimePosition;
    public float intervalTime;
    public int Quantidade;
    public float interDistance;

    // Use this for initialization
    void Start()
    {
        initialPos = transform.position;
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
            // The plane is looked up on the first in-game frame and cached.
            targetPosition = GameObject.FindGameObjectWithTag("Aviao").transform;

        }

        if(!Eventos.crashed)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, targetPosition.position.z + initialPos.z);

            StartCoroutine("RandomPosition");
            StartCoroutine("Instanciar");
        }
    }

    IEnumerator RandomPosition()
    {
        yield return new WaitForSeconds(intervalTimePosition);

        // x and y come from two independent picks, so x from one entry can pair with y from
        // another. Example: entries (-2,0) and (2,3) can give (-2,3).
        transform.localPosition = new Vector3(position[Random.Range(0, position.Length)].x, position[Random.Range(0, position.Length)].y, transform.position.z);

        StopCoroutine("RandomPosition");
    }

    IEnumerator Instanciar()
    {
        yield return new WaitForSeconds(intervalTime);

        for (int i = 0; i < Quantidade; i++)
        {
            GameObject instance = Instantiate(instancia);

            // Example: Quantidade 3, interDistance 5 and spawner z 100 give copies at z 100, 105
            // and 110.
            instance.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + (i * interDistance));
            instance.transform.rotation = transform.rotation;
        }

        StopCoroutine("Instanciar");
    }

}
