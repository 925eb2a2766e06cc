using UnityEngine;

public class DeathReset : MonoBehaviour
{
	public GameObject Rcube;
	public GameObject Gcube;
	public Transform Spawner;
	public Transform Spawner2;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Moves both cubes back to their spawners and clears the flag so this runs only once per
		// death.
		if(Spike.dead == true) {
			Rcube.transform.position = new Vector2 (Spawner.position.x, Spawner.position.y);
			Gcube.transform.position = new Vector2(Spawner2.position.x, Spawner2.position.y);
			Spike.dead = false;
		}
	
	}
}
