using UnityEngine;

public class Button : MonoBehaviour
{
	public GameObject prefab;
	public GameObject Gate;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	/// <summary>
	/// Matches by exact object name, so renaming either cube in the scene stops its flag from being
	/// set.
	/// </summary>
	void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.gameObject.name == "greencube") {
			Debug.Log ("GATES are DOWN");
			DOOOOOOOOOOR.door1 = true;
		}
		if (coll.gameObject.name == "redcube") {
			Debug.Log ("GATES are DOWN");
			DOOOOOOOOOOR.door2 = true;
		}
	}
}
