using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The parts of a list button that Loja fills in for each item.
/// </summary>
public class InventoryButton : MonoBehaviour
{
	public Image Y_Item_image;
	public Image Y_Colecao;
	public Image Y_Raridade;
	public Button Y_ButtonEvent;
	public GameObject Desconto;
	public Text DescontoText;
}
