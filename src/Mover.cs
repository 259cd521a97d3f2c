/*
 * Moves this object along its local forward at speed units per second.
 */
using UnityEngine;

public class Mover : MonoBehaviour {
    public int speed;

    // Use this for initialization
    void Start () {
		
	}

    void FixedUpdate()
    {
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }
}
