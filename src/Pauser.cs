/*
 * Draws an Exit button that quits the running application.
 */
using UnityEngine;

public class Pauser : MonoBehaviour {
	void OnGUI () {
		if (GUILayout.Button ("Exit")) {
			Application.Quit();
		}

	}
}
