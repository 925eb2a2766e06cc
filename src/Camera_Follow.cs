using UnityEngine;

public class Camera_Follow : MonoBehaviour {
	public Transform Green;
	public Transform Red;
	public Vector3 center;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Midpoint of the two cubes, e.g. Green at x=0 and Red at x=10 gives x=5.
		center = (Red.position - Green.position)/2f + Green.position;
		
		// Z is fixed at -10 so the camera stays in front of the 2D scene.
		transform.position = new Vector3(center.x,center.y,-10);

	}
}
