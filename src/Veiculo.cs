/*
 * Moves along its local forward each physics step and switches itself off, not destroyed, when it
 * touches an obstacle or the plane or is no longer seen by any camera.
 */
using UnityEngine;

public class Veiculo : MonoBehaviour
{
    public int speed;

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Obstaculo" || other.tag == "Aviao")
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Unity calls this only when a renderer on this object stops being visible to all cameras.
    /// </summary>
    void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }
}
