/*
 * Drives one player cube: each frame it reads input, applies a steady pull while the cube is not
 * resting on a "cube"-tagged object, and moves it sideways by direct position changes. Collisions
 * set the jump flags and sprite on contact and clear them on exit. Hitting spikes respawns the
 * cube, counts a death and raises the shared static flags that DeathReset and the other cube react
 * to.
 */
using UnityEngine;

public class FakeGravity : MonoBehaviour
{
	/// <summary>
	/// Scales the constant 30-unit pull in Update, so -1 pulls the cube the other way.
	/// </summary>
	public int direction = 1;
	public float ReverseCubeSpeed = -20;
	public float ReverseCubeHSpeed = 20;
	public float RegularCubeSpeed = 20;
	public float RegularCubeHSpeed = 20;
	public bool canJump, canJumpWall;
	public GameObject prefab;
	public Transform Spawner;
	public Transform TeleportOut;
	public float offsetx;
	public float offsety;
	public static bool respawn;
	/// <summary>
	/// Shared by every instance so the cube that died can be told apart from the one that must
	/// follow it.
	/// </summary>
	static FakeGravity dying;
    public Sprite sprite1;
    public Sprite sprite2;
    SpriteRenderer sr;
	public AudioClip blips, deathsound;
	
	// Use this for initialization
	void Start ()
	{
        sr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Clearing both flags restarts the per-frame pull and blocks every jump until the next
		// contact.
		if (Input.GetKey(KeyCode.T)) {
			canJump = false;
			canJumpWall = false;
		}
		// Respawn is static and shared, so the cube that dies sets it and the other cube resets on
		// its next Update. The dying cube is already at its spawner and leaves the flag to the other.
		if (respawn == true && dying != this) {
			rigidbody2D.angularVelocity = 0;
			rigidbody2D.velocity = Vector2.zero;
			transform.position = new Vector2(Spawner.position.x, Spawner.position.y);
			respawn = false;
			Debug.Log ("du borde vara död!");
		}
		// Added every frame, so the cube keeps accelerating until a "cube" contact sets canJump
		// and zeroes its velocity.
		if (canJump == false){
			rigidbody2D.AddForce (new Vector2 (0, 30 * direction));
		}
		// Every instance reads both key sets; the A/D/S set uses the ReverseCube speeds and the
		// J/L/I set the RegularCube speeds.
		if(Input.GetKey(KeyCode.D)){
			transform.position += new Vector3 (ReverseCubeHSpeed * Time.deltaTime, 0, 0);
				}
			if(Input.GetKey(KeyCode.A)){
			transform.position -= new Vector3 (ReverseCubeHSpeed * Time.deltaTime, 0, 0);
				}
		// GetKeyDown fires on one frame only, so each press adds a single impulse-like push.
		if (Input.GetKeyDown (KeyCode.S) && canJump == true) {
			rigidbody2D.AddForce (new Vector2 (0, ReverseCubeSpeed));
			audio.PlayOneShot(blips);
		}
		if (Input.GetKeyDown (KeyCode.S) && canJump == false && canJumpWall == true){
			rigidbody2D.AddForce (new Vector2 (0, ReverseCubeSpeed));
			audio.PlayOneShot(blips);
		}
		if ((Input.GetKeyDown (KeyCode.I) || Input.GetKeyDown (KeyCode.Joystick1Button0)) && canJump == true) {
			rigidbody2D.AddForce (new Vector2 (0, RegularCubeSpeed));
			audio.PlayOneShot(blips);
		}
		if ((Input.GetKeyDown (KeyCode.I) || Input.GetKeyDown (KeyCode.Joystick1Button0)) && canJump == false && canJumpWall == true) {
			audio.PlayOneShot(blips);
			rigidbody2D.AddForce (new Vector2 (0, RegularCubeSpeed));
		}
		// GetAxisRaw returns exactly 1 or -1 only at full stick deflection, so partial tilts do
		// not move the cube.
		if (Input.GetKey (KeyCode.L) || Input.GetAxisRaw ("Horizontalaxis") == 1) {
				transform.position += new Vector3 (RegularCubeHSpeed * Time.deltaTime, 0, 0);
				}
			if (Input.GetKey (KeyCode.J) || Input.GetAxisRaw("Horizontalaxis") == -1) {
				transform.position -= new Vector3 (RegularCubeHSpeed * Time.deltaTime, 0, 0);
				}
	
	}
	void OnCollisionEnter2D (Collision2D coll)
	{
		if (coll.gameObject.CompareTag ("cube")) {
			rigidbody2D.angularVelocity = 0;
			rigidbody2D.velocity = Vector2.zero;
			canJump = true;
            // Sprite2 marks a resting state; exiting either contact switches back to sprite1 even
            // if the other contact remains.
            sr.sprite = sprite2;
		}
		if (coll.gameObject.CompareTag ("Wall")) {
			rigidbody2D.angularVelocity = 0;
			rigidbody2D.velocity = Vector2.zero;
			canJumpWall = true;
            sr.sprite = sprite2;
		}
		if (coll.gameObject.CompareTag ("Spikes")) {
			rigidbody2D.angularVelocity = 0;
			rigidbody2D.velocity = Vector2.zero;
			// The prefab is left at the place of death before the cube is moved back to its
			// spawner.
			Instantiate (prefab, transform.position, transform.rotation);
			transform.position = new Vector2 (Spawner.position.x, Spawner.position.y);
			// The other cube resets on its next Update; Spike.dead lets DeathReset reposition both
			// cubes.
			respawn = true;
			dying = this;
			Spike.dead = true;
			DeathCounter.Counter += 1;
			audio.PlayOneShot(deathsound);
		}
		if (coll.gameObject.CompareTag ("TeleportIn")){
			transform.position = new Vector2 (TeleportOut.position.x, TeleportOut.position.y);
		}
	}
	void OnCollisionExit2D (Collision2D coll)
	{
		if (coll.gameObject.CompareTag ("cube")) {
			canJump = false;
            sr.sprite = sprite1;
		}
		if (coll.gameObject.CompareTag ("Wall")) {
			canJumpWall = false;
            sr.sprite = sprite1;
		}
	}
}
