/*
 * Moves a saw back and forth horizontally: it goes right for the first 30 seconds, then reverses
 * every 1.5 seconds.
 */
using UnityEngine;

public class MovingSaw : MonoBehaviour
{
	public bool moveLeft;
	public float timeleft = 30;
	public bool moveRight = true;
	public float moveSpeed = 20;
		
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		timeleft -= Time.deltaTime;
		if (timeleft <= 0 && moveLeft == true) {
			moveRight = true;
			moveLeft = false;
			// At moveSpeed 20, each later 1.5-second leg covers 30 units, so the saw swings within
			// a fixed span.
			timeleft = 1.5f;
		} else if (timeleft <= 0 && moveRight == true) {
			moveRight = false;
			moveLeft = true;
			timeleft = 1.5f;
		}
		// Both checks need the flags to differ; if both are equal the saw stands still.
		if (moveLeft == true && moveRight == false) {
			transform.position -= new Vector3 (moveSpeed * Time.deltaTime, 0, 0);
				}
		if (moveRight == true && moveLeft == false) {
			transform.position += new Vector3 (moveSpeed * Time.deltaTime, 0, 0);
				}
	}
}
