/*
 * When the object tagged Aviao leaves this trigger, moves this scenery block forward by
 * InstanciarCenario.distanciaSpawn and shows one random variant while hiding the rest; after a
 * crash nothing moves.
 */
using UnityEngine;

public class CenarioOtimizado : MonoBehaviour {
    [Header("Variação do mesmo cenário")]
    public GameObject[] VariacaoCenario;
    public int indexCenario;

    void OnTriggerExit(Collider other)
    {
        if(Eventos.crashed)
        {
            return;
        }
        if(other.tag == "Aviao")
        {
            transform.position += Vector3.forward * InstanciarCenario.distanciaSpawn;

            // Random.Range with ints excludes the maximum, so the index runs from 0 to Length-1.
            indexCenario = Random.Range(0, VariacaoCenario.Length);

            for (int i = 0; i < VariacaoCenario.Length; i++)
            {
                if(indexCenario == i)
                {
                    VariacaoCenario[indexCenario].SetActive(true);
                }
                else
                {
                    VariacaoCenario[i].SetActive(false);
                }
            }
        }
    }
}
