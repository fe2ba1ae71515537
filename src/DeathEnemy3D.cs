/*
 * Five seconds after this object starts, a coroutine deactivates its parent, hiding the whole
 * enemy.
 */
using UnityEngine;
using System.Collections;

public class DeathEnemy3D : MonoBehaviour {
	// Use this for initialization
    private void Start() {
        StartCoroutine("Aparado");
    }

    IEnumerator Aparado()
    {
            yield return new WaitForSeconds(5f);
            transform.parent.gameObject.SetActive(false);
    }

}
