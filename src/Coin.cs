using UnityEngine;

/// <summary>
/// Spins a coin, collects it when the plane touches it, and switches it off after an obstacle
/// contact or when it leaves view. While the static magnet flag is set, any coin within 50 units is
/// pulled toward the plane.
/// </summary>
public class Coin : MonoBehaviour
{
    public int speedRotation;
    public AudioSource coinSound;

    private Transform target;
    public static bool magnet;
    public float easyInOut = 0;

    void Start()
    {
        coinSound = GetComponent<AudioSource>();
        coinSound.Stop();
        // The plane is found by its "Aviao" tag, and FixedUpdate looks it up again if it has been
        // destroyed.
        target = GameObject.FindWithTag("Aviao").transform;
    
    }

    private void FixedUpdate()
    {
        if(target == null)
        {
            target = GameObject.FindWithTag("Aviao").transform;
        }

        if (magnet && Vector3.Distance(transform.position, target.position) < 50f)
        {
            // easyInOut grows by deltaTime, so the Lerp factor reaches 1 in about one second and
            // the coin ends up on the plane.
            easyInOut += Time.deltaTime;
            transform.position = Vector3.Lerp(transform.position, target.position, easyInOut);
        }

        transform.Rotate(Vector3.up * speedRotation * Time.deltaTime);
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Aviao")
        {
            // The pull weight is reset so the coin starts from zero if it is switched on again
            // later.
            easyInOut = 0;
            Eventos.coins +=1;

            SoundFX.playCoin = true;
            coinSound.Play();

            // The coin is deactivated rather than destroyed.
            gameObject.SetActive(false);

        }

        if(other.tag == "Obstaculo")
        {
            gameObject.SetActive(false);
        }
    }

    private void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }
}
