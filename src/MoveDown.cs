using UnityEngine;

public class MoveDown : MonoBehaviour {
	public float speed;
	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the max, so speed is 4, 5 or 6.
		speed = Random.Range (4, 7);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(new Vector3(0,-1,0) * Time.deltaTime * speed);
		// Below -70 it sets the multiplier to 2, requests a coin and removes itself.
		if (transform.position.y <= -70) {
			NewPipaControl.fatorMultiplicacao = 2;
			NewPipaControl.UpdateGUI = true;
			Moeda.instantiateCoin = true;
			Destroy(gameObject);
		}
	}
}
