/*
 * Moves the main camera in FixedUpdate, following the plane during a run and easing back to its
 * starting pose in the menu. The menu pose is taken from the camera's scene placement in Awake.
 * The followed plane is held in a static field and is looked up by the "Aviao" tag whenever it is
 * missing.
 */
using UnityEngine;

public class CameraView : MonoBehaviour
{

    public static Transform target;
    public Transform waypoint;

    public float position;

    public float distancia;

    public Vector3 inGamePos;
    public Vector3 inMenuPos;

    public Quaternion inGameRot;
    public Quaternion inMenuRot;


    private void Awake()
    {
        inMenuRot = transform.rotation;
        inMenuPos = transform.position;
    }
    void FixedUpdate()
    {
        if(Eventos.inGame)
        {
            // The target is looked up again whenever it is null, for example after a retry
            // destroys the old plane.
            if(!target)
            {
                ProcurarAlvo();
            }

            CameraGame();
        }

        else
        {
            CameraMenu();
        }
      
    }

    private void CameraGame()
    {
        if (Eventos.crashed)
        {
            // After a crash the camera stops moving and only turns to look at the plane.
            Quaternion rotateLook = Quaternion.LookRotation(target.position - transform.position);
            transform.rotation = Quaternion.Lerp(transform.rotation, rotateLook, Time.deltaTime);
        }
        else
        {
            // Only Z follows the plane, kept at an offset of position; X and Y stay at inGamePos.
            Vector3 newPos = new Vector3(inGamePos.x, inGamePos.y, (target.position.z + position));
            // The Lerp factor grows with the plane's speed: with SpeedPublic 50 and deltaTime 0.02
            // it is 0.01 per step.
            transform.position = Vector3.Lerp(transform.position, newPos, (TecoTeco.SpeedPublic * Time.deltaTime) / 100);
            transform.rotation = Quaternion.Lerp(transform.rotation, inGameRot, Time.deltaTime);
        }
        
    }

    private void CameraMenu()
    {
        transform.position = Vector3.Lerp(transform.position, inMenuPos, Time.deltaTime);
        transform.rotation = Quaternion.Lerp(transform.rotation, inMenuRot, Time.deltaTime);
    }

    public void ProcurarAlvo()
    {
        target = GameObject.FindWithTag("Aviao").transform;
    }
}
