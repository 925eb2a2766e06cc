using UnityEngine;

public class DeathCounter : MonoBehaviour
{
	public static int Counter;
	// Use this for initialization
	void Start ()
	{
				
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnGUI ()
	{
		// The counter is static, so it keeps counting across scene loads.
		GUI.Label (new Rect (20, 20, 100, 100), "Deaths: " + Counter);
	}
}
