using UnityEngine;

public class text : MonoBehaviour {
	public bool showText = true;
	/// <summary>
	/// Screen size is read when the component is created and does not follow later resizes.
	/// </summary>
	public Rect textArea     = new Rect (0,0,Screen.width,Screen.height);
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	

	}
	void OnGUI()
	{

	}
}
