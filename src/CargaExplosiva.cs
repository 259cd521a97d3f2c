/*
 * Keeps a stack of missiles shown as children of this object, up to limiteMissil, and holds the
 * count in static quantidadeMissil, which Eventos reads for the HUD. Update adds one on the Equals
 * key or when missilColetado is raised, and fires one on Space or when Botoes.missilDisparado is
 * raised. Each flag is cleared after it is handled, so one request gives at most one spawn or
 * shot.
 */
using UnityEngine;

public class CargaExplosiva : MonoBehaviour {
    public static bool missilColetado;
    public int limiteMissil;
    public static int quantidadeMissil;
    public static int dispararMissilNumber;
    public GameObject missilGameObject;
    public Transform[] missilPosition;
    public GameObject[] missilSpawned;

    // Use this for initialization
    void Start ()
    {
        missilSpawned = new GameObject[limiteMissil];

        missilColetado = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetKeyDown(KeyCode.Equals) || missilColetado)
        {
            if(quantidadeMissil < limiteMissil)
            {
                SpawnMissil();
            }
            missilColetado = false;
        }
       
        if(Input.GetKeyDown(KeyCode.Space) || Botoes.missilDisparado)
        {
            if(quantidadeMissil > 0)
            {
                DispararMissil();
            }
            Botoes.missilDisparado = false;
        }
           
	}

    public void SpawnMissil()
    {

        // The count is raised before the bounds test, so callers check the limit first, as Update
        // does. Example: limit 3 and count 2 becomes 3, and the missile is named Missil3, placed
        // at missilPosition[2], with dispararMissilNumber set to 4.
        quantidadeMissil++;


        if (quantidadeMissil <= limiteMissil)
        {
            GameObject desenhoMissil = Instantiate(missilGameObject);
            desenhoMissil.name = "Missil" + quantidadeMissil;
            desenhoMissil.transform.position = missilPosition[quantidadeMissil-1].position;
            desenhoMissil.transform.rotation = missilPosition[quantidadeMissil - 1].rotation;
            desenhoMissil.transform.SetParent(transform);
            missilSpawned[quantidadeMissil - 1] = transform.Find("Missil" + quantidadeMissil).gameObject;
            dispararMissilNumber = quantidadeMissil + 1;
        }
    }

    public void DispararMissil()
    {
        // The last missile in is the first out: count 3 drops to 2 and slot 2 is cleared. The
        // child object itself is not destroyed here.
        quantidadeMissil--;
        dispararMissilNumber = quantidadeMissil + 1;
        missilSpawned[quantidadeMissil] = null ;
    }
}
