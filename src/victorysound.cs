using UnityEngine;

public class victorysound : MonoBehaviour {
	public AudioClip blips;
	// Use this for initialization
	void Start () {
		// Plays once when the object starts, normally on scene load.
		audio.PlayOneShot (blips);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
