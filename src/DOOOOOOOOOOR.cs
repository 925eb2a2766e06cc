using UnityEngine;

public class DOOOOOOOOOOR : MonoBehaviour
{
	public static bool door1;
	public static bool door2;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The gate stays until both cubes have pressed a button; the flags are static and are
		// never cleared here.
		if (door1 == true && door2 == true) {
			Destroy (gameObject);
		}
	}
}
