/*
 * Keeps the sky object a fixed distance along Z from the main camera each physics step, leaving
 * its X and Y unchanged.
 */
using UnityEngine;

public class Ceu : MonoBehaviour
{
    public Transform cameraPrincipal;
    public float distance;


    void Start()
    {
        cameraPrincipal = Camera.main.transform;
    }

    private void FixedUpdate()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, cameraPrincipal.position.z + distance);   
    }

}
