using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One item of a shop collection, as set in the Inspector. Loja lowers the prices in place for a
/// promotion and zeroes them for a free item.
/// </summary>
[System.Serializable]
public class StoreInventory
{
	public string[] ItemName;
	public Sprite ItemSprite;
	public Sprite itemRarity;
	public Sprite itemCollection;
	public Sprite ImagemAlternativa;
	public Button.ButtonClickedEvent itemEvent;
	public bool isDefault;
	public bool Promocional;
	public int Desconto;
	public bool isFree;
	public int Preco_Dinheiro;
	public int Preco_Ouro;
	public int valor;
}
