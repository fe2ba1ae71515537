using UnityEngine;

[System.Serializable]
public class PipaMain
{
	/// <summary>
	/// One collection of GameObject items, indexed like GetClass.
	/// </summary>
	public GameObject[] Colecoes;
}
