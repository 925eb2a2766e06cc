/*
 * Moves a saw up and down: up for the first 30 seconds, then it reverses direction every 1.5
 * seconds.
 */
using UnityEngine;

public class MovingSaw2 : MonoBehaviour
{
	public bool moveDown;
	public float timeleft = 30;
	public bool moveUp = true;
	public float moveSpeed = 20;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		timeleft -= Time.deltaTime;
		if (timeleft <= 0 && moveUp == true) {
			moveDown = true;
			moveUp = false;
			// With moveSpeed 20, each 1.5-second leg moves 30 units, so each later leg cancels the
			// one before.
			timeleft = 1.5f;
				} else if (timeleft <= 0 && moveDown == true) {
			moveDown = false;
			moveUp = true;
			timeleft = 1.5f;
				}
		if (moveUp == true && moveDown == false) {
			transform.position += new Vector3 (0, moveSpeed * Time.deltaTime, 0);
				}
		if (moveDown == true && moveUp == false) {
			transform.position -= new Vector3 (0, moveSpeed * Time.deltaTime, 0);
				}
	}
}
