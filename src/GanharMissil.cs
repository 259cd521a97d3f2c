using UnityEngine;

/// <summary>
/// Spins a missile pickup; touching the plane collects it, and leaving view switches it off.
/// Collecting it raises static flags so that SoundFX plays the missile sound and CargaExplosiva
/// registers the pickup.
/// </summary>
public class GanharMissil : MonoBehaviour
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
            SoundFX.playMissile = true;
            gameObject.SetActive(false);
            CargaExplosiva.missilColetado = true;
        }
    }

    private void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }
}
