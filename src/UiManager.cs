using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage's and shop's screen parts that Inventario and Loja fill in.
/// </summary>
public class UiManager : MonoBehaviour
{
	public Slider FirstColor;
	public Slider SecondColor;
	public Text nomeItem;
	public Text Ouro;
	public Text Dinheiro;
	public Image[] HUDColecao;
	public IdiomaManager[] idiomaManager;
	public int IdiomaID;
}
