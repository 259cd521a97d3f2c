/*
 * Homing missile that stays attached to its parent until fired. At Start each missile takes its
 * number from CargaExplosiva.quantidadeMissil. When CargaExplosiva.dispararMissilNumber matches
 * that number, the missile is fired. From then on, each physics step detaches it, moves it forward
 * and turns it toward the object tagged "Enemy". It explodes when Eventos.crashed is set or when
 * it touches an Enemy or Obstaculo.
 */
using UnityEngine;

public class Missil : MonoBehaviour {

    public float speed;
    /// <summary>
    /// Speed set in the Inspector; once fired, the speed is this value plus TecoTeco.SpeedPublic.
    /// </summary>
    float speedInicial;

    public int Missil_Nº;
    public static int missilNumber;

    public AudioSource missilSound;

    public GameObject alvo;
    public GameObject inimigo;
    public GameObject explosion;
    public GameObject rastroFogo;

    public bool disparar;



    // Use this for initialization
    void Start () {

        Missil_Nº = CargaExplosiva.quantidadeMissil;
        rastroFogo.SetActive(false);
        speedInicial = speed;
	}

    private void FixedUpdate()
    {

        // Setting disparar keeps the missile flying after dispararMissilNumber moves on to another
        // missile.
        if (CargaExplosiva.dispararMissilNumber == Missil_Nº || disparar) {
            disparar = true;
            DispararMissil();
            if (!missilSound.isPlaying)
            {
                missilSound.Play();
            }
        }

        if (Eventos.crashed)
        {
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
            CargaExplosiva.quantidadeMissil = 0;
        }

        alvo = GameObject.FindGameObjectWithTag("Enemy");
        if (alvo != null)
        {
            // An enemy already behind the missile (lower z) is retagged so later searches find
            // another Enemy; it can still be hit as an Obstaculo.
            if (alvo.transform.position.z < transform.position.z && alvo != null)
            {
                alvo.tag = "Obstaculo";
            }
        }


    }


    void DispararMissil()
    {

        speed = speedInicial + TecoTeco.SpeedPublic;
        Quaternion missilDirecao;
        

        transform.SetParent(null);
        transform.Translate(Vector3.forward * speed * Time.deltaTime, Space.Self);

        if (alvo == null)
        {
            missilDirecao = Quaternion.identity;
        }
        else
        {
            missilDirecao = Quaternion.LookRotation(alvo.transform.position - transform.position); //rotaciona na direção do alvo
        }
        // Turn fraction per step is speed times deltaTime over 50, for example 50 × 0.02 / 50 =
        // 0.02; with no target it turns toward world forward.
        transform.rotation = Quaternion.Lerp(transform.rotation, missilDirecao, speed * Time.deltaTime / 50);

        rastroFogo.SetActive(true);

        // The missile is destroyed at most ten seconds after it is fired.
        Destroy(gameObject, 10);

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy" || other.tag == "Obstaculo")
        {

            Instantiate(explosion, transform.position, Quaternion.identity);

            // Detaching the trail lets it linger one second after the missile is gone.
            rastroFogo.transform.SetParent(null);
            Destroy(rastroFogo, 1);

            Destroy(gameObject);
        }
    }
}
