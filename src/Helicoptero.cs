using UnityEngine;

/// <summary>
/// Swings a helicopter left and right along world X, banks it toward its direction of motion, and
/// spins both rotors. Each physics step eases it toward a point rangePosition units to one side,
/// and the side flips when it crosses a bound. Hits from the plane or a missile spawn fireEffect;
/// those hits, obstacles and leaving view all deactivate it and retag it "Enemy".
/// </summary>
public class Helicoptero : MonoBehaviour
{
    public Transform rotorPrimario, rotorSecundario;
    public int speed;
    public float rangePosition;


    private Vector3 initialPos;
    private float amplitude_x;
    private Vector3 lastPos;
    private Vector3 velocidade;

    public GameObject fireEffect;



    void Start()
    {
        // initialPos is the world origin, not the spawn point, so the swing bounds are measured
        // from x = 0.
        initialPos = Vector3.zero;

    }

    private void FixedUpdate()
    {
        // With rangePosition 10, the offset stays +10 until x reaches 10, then stays -10 until x
        // drops below -10, so the helicopter swings between -10 and 10.
        if(transform.position.x < initialPos.x + amplitude_x)
        {
            amplitude_x = rangePosition;
        }
        else
        {
            amplitude_x = -rangePosition;
        }

        Vector3 pos = new Vector3(transform.position.x + amplitude_x, transform.position.y, transform.position.z);
        // Each step covers a fraction speed * deltaTime / 5 of the distance toward a point offset
        // by the current amplitude.
        transform.position = Vector3.Lerp(transform.position, pos, speed * Time.deltaTime / 5);

        
        // Velocity is measured from displacement since the last step; lastPos starts at zero, so
        // the first reading reflects the whole distance from the origin.
        velocidade = (transform.position - lastPos) / Time.deltaTime;

        Vector3 lookDirection = pos - transform.position;
        Quaternion rotateLook = Quaternion.LookRotation(lookDirection);
        // The X euler angle is set to the absolute sideways speed, so faster movement gives a
        // steeper tilt in either direction.
        rotateLook.eulerAngles = new Vector3(Mathf.Abs(velocidade.x), rotateLook.eulerAngles.y, rotateLook.eulerAngles.z);

        // localRotation is set from a Lerp that starts at the world rotation.
        transform.localRotation = Quaternion.Lerp(transform.rotation,rotateLook, speed * Time.deltaTime*5);

        rotorPrimario.transform.Rotate(Vector3.forward * speed * 2);
        rotorSecundario.transform.Rotate(Vector3.right * speed * 2);

        lastPos = transform.position;

    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Aviao" || other.tag == "Missil")
        {
           
            gameObject.SetActive(false);

            Instantiate(fireEffect, transform.position, transform.rotation);
            gameObject.tag = "Enemy";
        }

        if(other.tag == "Obstaculo")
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
