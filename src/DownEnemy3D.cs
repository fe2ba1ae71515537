/*
 * Drops the enemy after five seconds by hiding its Seta child and enabling gravity, then
 * deactivates its parent ten seconds later.
 */
using UnityEngine;
using System.Collections;

public class DownEnemy3D : MonoBehaviour {
	// Use this for initialization
    void Start() {
        StartCoroutine("Cair");
	
	}
    
    IEnumerator Cair()
    {
        yield return new WaitForSeconds(5f);
        transform.FindChild("Seta").gameObject.SetActive(false);
        transform.GetComponent<Rigidbody>().useGravity = true;
        // The parent is hidden fifteen seconds after Start.
        StartCoroutine("Destruir");
    }
    IEnumerator Destruir()
    {
        yield return new WaitForSeconds(10f);
        transform.parent.gameObject.SetActive(false);
    }

}
