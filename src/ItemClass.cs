using UnityEngine;

[System.Serializable]
public class ItemClass
{
	/// <summary>
	/// One collection of Texture items, indexed like GetClass.
	/// </summary>
	public Texture[] Colecoes;
}
