using UnityEngine;

public class Spike : MonoBehaviour
{
	/// <summary>
	/// This static flag is read and cleared by DeathReset.
	/// </summary>
	public static bool dead;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
}
