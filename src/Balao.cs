/*
 * Moves a balloon forward along its own facing while rocking it around its Z axis, and switches it
 * off when it is hit or leaves the camera's view. The flip timer, the target roll angle and the
 * blend weight all persist between frames, so each Update both advances the timer and eases the
 * current rotation toward the latest target. Hits from "Aviao" or "Missil" also spawn the explosao
 * prefab, while "Obstaculo" and "Cenario" contacts only deactivate it. Every way out retags the
 * object "Enemy".
 */
using UnityEngine;

public class Balao : MonoBehaviour
{
    public GameObject explosao;
    public int speed;
    public int angulo;
    public int frequencia;

    /// <summary>
    /// Blend weight for the roll; it restarts at 0 on every flip and is pushed up or down by
    /// deltaTime / frequencia each frame.
    /// </summary>
    float easyInOut;

    private Rigidbody rb;
    private float pingPong;
    private Quaternion rotate;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        // Velocity is rewritten every frame from the current facing, so the balloon always travels
        // along its own forward axis at speed units per second.
        rb.velocity = transform.TransformDirection(Vector3.forward * speed);

        

        if (Time.time > pingPong)
        {
            easyInOut = 0;
            // With frequencia = 2 and Time.time = 10.0, the next flip is scheduled for 12.0, so
            // the roll target changes sign every 2 seconds.
            pingPong = Time.time + frequencia;

            if(angulo == -angulo)
            {
                angulo = Mathf.Abs(angulo);
            }
            else
            {
                angulo = -angulo;
            }
        }
        
        // The weight climbs while it is between 0 and 0.5 and falls once it passes 0.5, so after a
        // flip it rises and then settles near 0.5.
        if(easyInOut <= 0.5f && easyInOut >= 0)
        {
            easyInOut += (Time.deltaTime / frequencia);
        }

        else
        {
            easyInOut -= (Time.deltaTime / frequencia);
        }
        rotate.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, angulo);
        // The Lerp factor is the weight times deltaTime, so each frame moves only a small fraction
        // of the way toward the target roll.
        transform.rotation = Quaternion.Lerp(transform.rotation, rotate, easyInOut * Time.deltaTime);
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Aviao" || other.tag == "Missil")
        {
            gameObject.SetActive(false);
            gameObject.tag = "Enemy";
            Instantiate(explosao, transform.position, Quaternion.identity);
        }

        if (other.tag == "Obstaculo" || other.tag == "Cenario")
        {
            gameObject.SetActive(false);
            gameObject.tag = "Enemy";
        }
    }
    private void OnBecameInvisible()
    {
        gameObject.SetActive(false);
        gameObject.tag = "Enemy";
    }
}
