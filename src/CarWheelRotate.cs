using UnityEngine;

public class CarWheelRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Spins about local X at 300 degrees per second, scaled by frame time so speed does not
        // depend on frame rate.
        transform.Rotate(new Vector3(-20, 0, 0)*15 *Time.deltaTime);
	}
}
