using UnityEngine;

/// <summary>
/// This component holds no behaviour.
/// </summary>
public class Deathsound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
