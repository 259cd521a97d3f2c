using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// While no run is active, moves a spawner to random offsets and spawns rows of a prefab. Every
/// physics step starts one RandomPosition and one Instanciar coroutine, so many copies of each are
/// waiting at once, and each copy acts once after its delay. A spawned row has Quantidade copies,
/// spaced interDistance apart along Z from the spawner's current position.
/// </summary>
public class InstantiateObjects : MonoBehaviour
{
    public GameObject instancia;
    public Vector2[] position; //Vector3 -> Vector2, pq não tem como a instância voar no eixo Z.
    public Vector3 StartPos;


    public float intervalTimePosition;
    public float intervalTime;

    public int Quantidade;
    public float interDistance;




    void Start()
    {
        if (Eventos.inGame)
        {
            return;
        }
        // The base position is recorded only when Start runs outside a run; otherwise StartPos
        // keeps its inspector value.
        StartPos = transform.localPosition;

    }

    private void FixedUpdate()
    {
        if(Eventos.inGame)
        {
            return;
        }

        if(!Eventos.inGame)
        {
            StartCoroutine("RandomPosition");
            StartCoroutine("Instanciar");
        }

    }

    IEnumerator RandomPosition()
    {
        yield return new WaitForSeconds(intervalTimePosition);
        // X and Y are taken from two separate random entries, so the offsets can mix: entries (2,
        // 0) and (0, 5) can give (2, 5) added to StartPos.
        transform.localPosition = new Vector3(StartPos.x + position[Random.Range(0, position.Length)].x, StartPos.y + position[Random.Range(0, position.Length)].y, StartPos.z);
        StopCoroutine("RandomPosition");
    }

    IEnumerator Instanciar()
    {
        yield return new WaitForSeconds(intervalTime);//Posição aleatoria antes de spawnar

        for (int i = 0; i < Quantidade; i++)
        {
            GameObject instance = Instantiate(instancia);
            // Copy i is placed i * interDistance further along Z, so 3 copies at a spacing of 4
            // sit at +0, +4 and +8.
            instance.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + (i*interDistance));
            instance.transform.localRotation = transform.localRotation;
        }

        StopCoroutine("Instanciar");
    }
}
