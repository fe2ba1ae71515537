/*
 * Spawns one copy of the coin prefab at a random point inside the min/max box each time the static
 * instantiateCoin flag is raised.
 */
using UnityEngine;

public class Moeda : MonoBehaviour {
	public GameObject coin;
	public float maxX;
	public float maxY;
	public float maxZ;
	public float minX;
	public float minY;
	public float minZ;
	public static bool instantiateCoin; 
	// Use this for initialization
	void Start () {
	
	}
	public void InstantiateCoin(){
		Instantiate(coin,new Vector3(Random.Range(minX,maxX),Random.Range(minY,maxY),Random.Range(minZ,maxZ)), transform.rotation);
	}
	// Update is called once per frame
	void Update () {
		if(instantiateCoin){
			InstantiateCoin();
		// Clearing the flag limits each raise to one coin.
		instantiateCoin = false;
		}
	}
}
