using UnityEngine;

[System.Serializable]
public class ItemClassSprite
{
	/// <summary>
	/// One collection of Sprite items, indexed like GetClass.
	/// </summary>
	public Sprite[] Colecoes;
}
