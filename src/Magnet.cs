using UnityEngine;

/// <summary>
/// Spins a magnet pickup; touching the plane collects it, and leaving view switches it off.
/// Collecting it sets Eventos.magnet and raises the flag that makes SoundFX play the magnet sound.
/// </summary>
public class Magnet : MonoBehaviour
{
    public int speedRotation;
    
    void Start()
    {

    }

    private void FixedUpdate()
    {
        // The rotation is applied per physics step and is not scaled by deltaTime.
        transform.Rotate(Vector3.up * speedRotation);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Aviao")
        {
            Eventos.magnet = true;

            gameObject.SetActive(false);
            SoundFX.playMagnect = true;
        }
    }

    private void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }
}
