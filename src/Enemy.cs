using UnityEngine;

/// <summary>
/// Flies an enemy plane straight along its own forward axis, spins its propeller, and ties the
/// engine pitch to its speed. Hits from the plane or a missile spawn fireEffect; those hits,
/// obstacles and leaving view all deactivate it and retag it "Enemy".
/// </summary>
public class Enemy : MonoBehaviour
{
    public Transform helice;
    public int speed;
    public int speedHelice;
    private Rigidbody rb;
    public GameObject fireEffect;

    AudioSource somMotor;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        somMotor = GetComponent<AudioSource>();
        somMotor.Play();
    }

    void FixedUpdate()
    {
        // The propeller turns a fixed speedHelice degrees each physics step, regardless of frame
        // time.
        helice.Rotate(Vector3.up * speedHelice, Space.Self);
        // Pitch is read before the new velocity is set, so it uses the previous step's speed:
        // speed 20 with a 0.02 step gives a pitch of 0.4.
        somMotor.pitch = rb.velocity.magnitude * Time.deltaTime;
        rb.velocity = transform.TransformDirection(Vector3.forward * speed);
    }

    private void OnBecameInvisible()
    {
        gameObject.SetActive(false);
        gameObject.tag = "Enemy";
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Aviao" || other.tag == "Missil")
        {
            gameObject.SetActive(false);
            gameObject.tag = "Enemy";
            Instantiate(fireEffect, transform.position, transform.rotation);
        }

        if(other.tag == "Obstaculo")
        {
            gameObject.tag = "Enemy";
            gameObject.SetActive(false);
        }
    }
}
