using UnityEngine;

public class Goal : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Any object tagged cube triggers this, so one cube reaching the goal is enough.
	/// </summary>
	void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.gameObject.CompareTag ("cube")) {
			Debug.Log ("OMG YOU WON12!");
			Application.LoadLevel("lolz2");
		}

	}
}
