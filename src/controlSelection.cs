/*
 * Records the chosen control scheme in one of three static flags and loads GamePlay. Statics
 * outlive the scene load, so gameplay scripts can read the choice, and Start clears all three
 * first.
 */
using UnityEngine;

public class controlSelection : MonoBehaviour {

    static public bool steering =false;
    static public bool touch;
    static public bool accelro;
    // Use this for initialization
    void Start ()
    {
        steering = false;
        touch = false;
        accelro = false;
    }
	
	void Update ()
    {
	
	}
    public void SteeringButton()
    {
        steering = true;
        Application.LoadLevel("GamePlay");

    }
    public void AccelButton()
    {
        accelro = true;
        Application.LoadLevel("GamePlay");
    }
    public void TouchButton()
    {
        touch = true;
        Application.LoadLevel("GamePlay");
    }
}
