/*
 * Shows one randomly chosen kite model with a random paper texture from the GameManager's
 * inventory, then detaches its tail after two seconds.
 */
using UnityEngine;
using System.Collections;

public class EnemyDefault : MonoBehaviour {

	public Renderer materialAcess;

	public Inventario inventoryAcess;
	public bool iDefault;

	public bool DefaultCorte;

	public bool Trying;

	public Transform goChild;

	public GameManager ManagarAcess;

	int RandomPipa;

	public GameObject[] Pipas;

	public int PipaIndex;

	public Transform Rabiola;

	void Awake()
	{
		// Needs a scene object named GameManager carrying an Inventario component.
		inventoryAcess = GameObject.Find ("GameManager").GetComponent<Inventario>();
	}

	// Use this for initialization
	void Start () {

		// The collection is picked first because its length bounds the paper index below.
		int RandomPipa = Random.Range (0, inventoryAcess.ColecoesPapeis.Count);
		int RandomPapel = Random.Range (0, inventoryAcess.ColecoesPapeis [RandomPipa].Colecoes.Length);

		PipaIndex = Random.Range (0, Pipas.Length);
		Pipas [PipaIndex].SetActive (true);
		materialAcess = Pipas [PipaIndex].GetComponent<Renderer> ();
		materialAcess.material.color = Color.white;
		materialAcess.material.mainTexture = inventoryAcess.ColecoesPapeis [RandomPipa].Colecoes[RandomPapel];

		StartCoroutine ("ChangeRabiola");
	}

	IEnumerator ChangeRabiola()
	{
		yield return new WaitForSeconds (2f);
		// Unparenting leaves the tail at its current world position instead of following the kite.
		Rabiola.transform.parent = null;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
