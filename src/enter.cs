using UnityEngine;

public class enter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey fires every frame the key is held, so the load may be requested more than once.
		if (Input.GetKey (KeyCode.Return)) {
			
			Application.LoadLevel("lolz");

		}
	
	}
}
