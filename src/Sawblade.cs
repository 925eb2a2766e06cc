using UnityEngine;

public class Sawblade : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Turns a fixed 10 degrees per frame, so the spin speed follows the frame rate.
		transform.Rotate (Vector3.forward * -10);
	
	}
}
