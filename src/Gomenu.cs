using UnityEngine;
using System.Collections;

public class Gomenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("goMenu");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator goMenu()
	{
		yield return new WaitForSeconds (0.5f);
		// The scene Build must be listed in the build settings to load.
		Application.LoadLevel ("Build");
	}
}
