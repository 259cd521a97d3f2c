using UnityEngine;

public class Camera2 : MonoBehaviour {


    public Transform target;
    public Vector3 position;
    public int suavidade;



    // Use this for initialization
    void Start () {

	}
	



	// Update is called once per frame
	void FixedUpdate () {

        // Closes suavidade times deltaTime of the gap each step. For example, 5 with a 0.02 s step
        // closes 10%.
        transform.position = Vector3.Lerp(transform.position, new Vector3(target.position.x + position.x, target.position.y + position.y, target.position.z + position.z), suavidade * Time.deltaTime);

    }
}
