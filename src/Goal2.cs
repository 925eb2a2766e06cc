using UnityEngine;

public class Goal2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Same as Goal, but loads the scene after it.
	/// </summary>
	void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.gameObject.CompareTag ("cube")) {
			Debug.Log ("OMG YOU WON12!");
			Application.LoadLevel("lolz3");
		}
		
	}
}
