using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Builds the shop and inventory lists for kites, papers, lines, tails, reels and top ornaments,
/// previews the chosen item and performs purchases. Ownership and balances live in PlayerPrefs; a
/// successful purchase reloads the scene so the lists are rebuilt from the saved flags.
/// </summary>
public class Loja : MonoBehaviour {

	public Upgrades upgradeAcess;
	public UiManager uiManagerAcess;

	[Header ("Configuração da coleção de Pipas")]
	public Transform[] Parent_Pipas;
	int TypeIDPipas;
	int indexPipa;

	[Header ("Configuração da coleção papeis")]
	public Transform[] Parent_Papeis;


	[Header ("Configuração da coleção Rabiolas")]
	public Transform[] Parent_Rabiolas;

	[Header ("Configuração da coleção Carretilhas")]
	public Transform[] Parent_Carretilhas;

	[Header ("Configuracao dos botoes de baixo")]
	public Transform[] Parent_Outros;

	[Header ("Configuração de Pipa")]
	public List<ConfiguracaoPipas> LojaItemPipas = new List<ConfiguracaoPipas>();
	public List<BuyPipa> MakePipasNormais;
	public List<GetClass> _pipasCompradas = new List<GetClass>();
	public Material StoreKiteMaterial;


	[Header ("Configuração do ornamento Superior")]
	public Transform[] Parent_Ornamento;
	public int OrnamentoActiveIndex;
	public bool OrnamentoActiveBool;
	public GameObject OrnamentoSuperior;
	public int currentOrnamentoSuperior;
	public List<BuyPipa> MakeOrnamentos;
	public int[] OrnamentoIndex;




	[Header ("Configuracao dos botoes das Linhas")]
	public Transform[] Parent_Linhas;

	[Header ("Outras Configuração")]
	public GameManager managerAcess;
	public Inventario inventoryAcess;
	public GameObject theButton;
	public GameObject theButtonAlternativo;
	public Transform[] ParenteUniversal;
	public GameObject[] Mostruario;
	public GameObject PipaLoja;
	public string Acao;

	[Header ("Configuração da cena")]
	public Animator sceneAnimator;
	public Rotation sceneRotation;
	public GameObject SceneHUDInventory;
	public GameObject SceneHUDLoja;
	public GameObject[] RemoveInventory;
	public GameObject localLinhaLoja;

	[Header ("Configuração da Loja")]
	public string codigoDeBarras;
	string tipoDeCompra;


	public GameObject[] HideOrShow;
	public GameObject upgradeScreen;

	[Header ("Configuração de resposta da loja")]
	public GameObject dinheiro_insuficiente;
	public GameObject confirmacao_comprar;
	public Button[] botoesDeCompra;
	public GameObject ButtonRabiola;
	public GameObject ButtonLinha;
	public GameObject ButtonCarretilha;
	public GameObject[] ButtonOrnamento;

	public List<ConfiguracaoPipas> LojaItem = new List<ConfiguracaoPipas>();
	public List<GetClass> _papeisCompradas = new List<GetClass>();

	public List<ConfiguracaoPipas> LojaItemRabiolas = new List<ConfiguracaoPipas>();
	public List<GetClass> _rabiolasCompradas = new List<GetClass>();

	public List<ConfiguracaoPipas> LojaItemCarretilhas = new List<ConfiguracaoPipas>();
	public List<GetClass> _CarretilhasCompradas = new List<GetClass>();

	public List<ConfiguracaoPipas> LojaItemOrnamentos = new List<ConfiguracaoPipas>();
	public List<GetClass> _OrnamentosCompradas = new List<GetClass>();

	public List<ConfiguracaoPipas> LojaItemLinhas = new List<ConfiguracaoPipas>();
	public List<GetClass> _linhasCompradas = new List<GetClass>();

	List<int> lastIndex = new List<int>();

	public GameObject TelaDeConexão;
	public Sprite isFreeImage;

	public void GetConfiguration () 
	{


		// Configuração de Pipas
		for (int i = 0; i < LojaItemPipas.Count; i++) 
		{
			_pipasCompradas.Add(new GetClass()); // ADICIONA LUGAR NA LISTA PARA COLEÇÃO
		}
		for (int a = 0; a < _pipasCompradas.Count; a++) 
		{
			// Each collection gets one slot per configured item; the saved flag is 1 for owned and
			// 0 when the key is missing. These lists are expected empty on entry: the Add loops
			// append, so a second call would make them longer than LojaItemPipas and the indexing
			// here would go out of range.
			_pipasCompradas[a].Colecoes = new int[LojaItemPipas[a].Item.Count]; // CONFIGURA TAMANHO DO ARRAY
			for (int b = 0; b < _pipasCompradas[a].Colecoes.Length; b++) 
			{
				_pipasCompradas[a].Colecoes[b] = PlayerPrefs.GetInt ("_Pipa" + a.ToString () + b.ToString ());

				// The shop lists only items not owned and not default; the inventory lists items
				// that are owned or default, so each item appears in exactly one of the two
				// scenes. In any other scene nothing is built.
				if (Inventario.currentScene == "Loja") 
				{
					if (_pipasCompradas[a].Colecoes[b] == 0 && LojaItemPipas[a].Item[b].isDefault == false) 
					{
						MakeStore_Pipas (a, b);
					}
				} 
				else if (Inventario.currentScene == "Inventario") 
				{
					if (_pipasCompradas[a].Colecoes[b] == 1 || LojaItemPipas[a].Item[b].isDefault == true) 
					{
						MakeStore_Pipas (a, b);
					}
				}
			}
		}

		// Configuração de papeis
		for (int i = 0; i < LojaItem.Count; i++) 
		{
			_papeisCompradas.Add(new GetClass());
		}
		for (int a = 0; a < _papeisCompradas.Count; a++) 
		{
			_papeisCompradas[a].Colecoes = new int[LojaItem[a].Item.Count];
			for (int b = 0; b < _papeisCompradas[a].Colecoes.Length; b++) 
			{
				_papeisCompradas[a].Colecoes[b] = PlayerPrefs.GetInt ("_Pape" + a.ToString () + b.ToString ());

				if (Inventario.currentScene == "Loja") 
				{
					if (_papeisCompradas[a].Colecoes[b] == 0 && LojaItem[a].Item[b].isDefault == false) 
					{
						MakeStore_Papeis (a, b);
					}
				} 
				else if (Inventario.currentScene == "Inventario") 
				{
					if (_papeisCompradas[a].Colecoes[b] == 1 || LojaItem[a].Item[b].isDefault == true) 
					{
						MakeStore_Papeis (a, b);
					}
				}

			}
		}

		// Configuração de Linhas
		for (int i = 0; i < LojaItemLinhas.Count; i++) 
		{
			_linhasCompradas.Add(new GetClass()); 
		}
		for (int a = 0; a < _linhasCompradas.Count; a++) 
		{
			_linhasCompradas[a].Colecoes = new int[LojaItemLinhas[a].Item.Count]; 
			for (int b = 0; b < _linhasCompradas[a].Colecoes.Length; b++) 
			{
				_linhasCompradas[a].Colecoes[b] = PlayerPrefs.GetInt ("_Linha" + a.ToString () + b.ToString ());
				if (Inventario.currentScene == "Loja") 
				{
					if (_linhasCompradas[a].Colecoes[b] == 0 && LojaItemLinhas[a].Item[b].isDefault == false) 
					{
						MakeStore_Linhas (a, b);
					}
				} 
				else if (Inventario.currentScene == "Inventario") 
				{
					if (_linhasCompradas[a].Colecoes[b] == 1 || LojaItemLinhas[a].Item[b].isDefault == true) 
					{
						MakeStore_Linhas (a, b);
					}
				}
			}
		}


		// Configuração de Rabiolas
		for (int i = 0; i < LojaItemRabiolas.Count; i++) 
		{
			_rabiolasCompradas.Add(new GetClass()); 
		}
		for (int a = 0; a < _rabiolasCompradas.Count; a++) 
		{
			_rabiolasCompradas[a].Colecoes = new int[LojaItemRabiolas[a].Item.Count]; 
			for (int b = 0; b < _rabiolasCompradas[a].Colecoes.Length; b++) 
			{
				_rabiolasCompradas[a].Colecoes[b] = PlayerPrefs.GetInt ("_Rabi" + a.ToString () + b.ToString ());
				if (Inventario.currentScene == "Loja") 
				{
					if (_rabiolasCompradas[a].Colecoes[b] == 0 && LojaItemRabiolas[a].Item[b].isDefault == false) 
					{
						MakeStore_Rabiolas (a, b);
					}
				} 
				else if (Inventario.currentScene == "Inventario") 
				{
					if (_rabiolasCompradas[a].Colecoes[b] == 1 || LojaItemRabiolas[a].Item[b].isDefault == true) 
					{
						MakeStore_Rabiolas (a, b);
					}
				}
			}
		}

		// Configuração de Carretilhas
		for (int a = 0; a < LojaItemCarretilhas.Count; a++) 
		{
			_CarretilhasCompradas.Add(new GetClass());
		}
		for (int a = 0; a < _CarretilhasCompradas.Count; a++) 
		{
			_CarretilhasCompradas[a].Colecoes = new int[LojaItemCarretilhas[a].Item.Count];
			for (int b = 0; b < _CarretilhasCompradas[a].Colecoes.Length; b++) 
			{
				_CarretilhasCompradas[a].Colecoes[b] = PlayerPrefs.GetInt ("_Carr" + a.ToString () + b.ToString ());
				if (Inventario.currentScene == "Loja") 
				{
					if (_CarretilhasCompradas[a].Colecoes[b] == 0 && LojaItemCarretilhas[a].Item[b].isDefault == false) 
					{
						MakeStore_Carretilhas (a, b);
					}
				} 
				else if (Inventario.currentScene == "Inventario") 
				{
					if (_CarretilhasCompradas[a].Colecoes[b] == 1 || LojaItemCarretilhas[a].Item[b].isDefault == true) 
					{
						MakeStore_Carretilhas (a, b);
					}
				} // END INVENTARIO
			} // END SUB FOR LOOP
		} // END FOR LOOP



		// Configuração de Ornamentos
		for (int a = 0; a < LojaItemOrnamentos.Count; a++) 
		{
			_OrnamentosCompradas.Add(new GetClass());
		}
		for (int a = 0; a < _OrnamentosCompradas.Count; a++) 
		{
			_OrnamentosCompradas[a].Colecoes = new int[LojaItemOrnamentos[a].Item.Count];
			for (int b = 0; b < _OrnamentosCompradas[a].Colecoes.Length; b++) 
			{
				_OrnamentosCompradas[a].Colecoes[b] = PlayerPrefs.GetInt ("_Orna" + a.ToString () + b.ToString ());

				if (Inventario.currentScene == "Loja") 
				{
					if (_OrnamentosCompradas[a].Colecoes[b] == 0 && LojaItemOrnamentos[a].Item[b].isDefault == false) 
					{
						MakeStore_Ornamentos (a, b);
					}
				} 
				else if (Inventario.currentScene == "Inventario") 
				{
					if (_OrnamentosCompradas[a].Colecoes[b] == 1 || LojaItemOrnamentos[a].Item[b].isDefault == true) 
					{
						MakeStore_Ornamentos (a, b);
					}
				}

			} // END SUB FOR LOOP
		} // END FOR LOOP



	} // END GET CONFIGURATION


	public void MakeStore_Ornamentos (int Collection, int index) 
	{
		// Ornaments and tails use the alternative button prefab; the other kinds use theButton.
		GameObject newButton = (GameObject)Instantiate (theButtonAlternativo); // BOTAO INSTANTIADO
		InventoryButton newInventoryButtonClass = newButton.GetComponent <InventoryButton> (); // CLASSE ATUAL

		newInventoryButtonClass.Y_Item_image.sprite = LojaItemOrnamentos[Collection].Item[index].ItemSprite;
		newInventoryButtonClass.Y_ButtonEvent.onClick = LojaItemOrnamentos[Collection].Item[index].itemEvent;

		if (LojaItemOrnamentos[Collection].Item[index].Promocional && Inventario.currentScene == "Loja") 
		{
			newInventoryButtonClass.Desconto.SetActive (true);
			newInventoryButtonClass.DescontoText.text = "-" + LojaItemOrnamentos[Collection].Item[index].Desconto + "%";

			int valorAberto = LojaItemOrnamentos[Collection].Item[index].Preco_Dinheiro;
			int porcetagemDesconto = LojaItemOrnamentos[Collection].Item[index].Desconto;
			// Integer division truncates the reduction, so the final price rounds up. Example:
			// price 99 at 15% gives 99*15/100 = 14 off, so 85. The discounted value is written
			// back to the item, and BuyItem later shows and charges this stored price.
			int valorReduzido = (valorAberto * porcetagemDesconto) / 100;
			LojaItemOrnamentos[Collection].Item[index].Preco_Dinheiro = LojaItemOrnamentos[Collection].Item[index].Preco_Dinheiro - valorReduzido;

			int valorAberto2 = LojaItemOrnamentos[Collection].Item[index].Preco_Ouro;
			int porcetagemDesconto2 = LojaItemOrnamentos[Collection].Item[index].Desconto;
			int valorReduzido2 = (valorAberto2 * porcetagemDesconto2) / 100;
			LojaItemOrnamentos[Collection].Item[index].Preco_Ouro = LojaItemOrnamentos[Collection].Item[index].Preco_Ouro - valorReduzido2;
		}
		else if (LojaItemOrnamentos[Collection].Item[index].isFree && Inventario.currentScene == "Loja") 
		{
			newInventoryButtonClass.Desconto.SetActive (true);
			// Ornaments show the shared isFreeImage badge, while papers show each item's own
			// ImagemAlternativa, with the percentage text hidden in both.
			newInventoryButtonClass.Desconto.GetComponent<Image> ().sprite = isFreeImage;
			newInventoryButtonClass.DescontoText.gameObject.SetActive (false);

			// Free items get both prices set to 0 in the shop scene, so a price read later is
			// already 0.
			LojaItemOrnamentos[Collection].Item[index].Preco_Dinheiro = 0;
			LojaItemOrnamentos[Collection].Item[index].Preco_Ouro = 0;
		}


		// Buttons go under the first child of the collection's panel, so each Parent_ entry needs
		// at least one child and one entry per collection index.
		newButton.transform.SetParent (Parent_Ornamento[Collection].GetChild(0).transform); // ADICIONA FILHO A PIPA
		// Scale and local position are reset after parenting because the instance keeps values
		// from its prefab.
		newButton.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f); // CORRIGE ESCALA
		newButton.transform.GetComponent <RectTransform> ().localPosition = Vector3.zero; // CORRIGE POSICAO

	} // END MAKE ORNAMENTOS





	public void MakeStore_Linhas (int Collection, int index) 
	{
		GameObject newButton = (GameObject)Instantiate (theButton); // BOTAO INSTANTIADO
		InventoryButton newInventoryButtonClass = newButton.GetComponent <InventoryButton> (); // CLASSE ATUAL

		newInventoryButtonClass.Y_Item_image.sprite = LojaItemLinhas[Collection].Item[index].ItemSprite;
		newInventoryButtonClass.Y_ButtonEvent.onClick = LojaItemLinhas[Collection].Item[index].itemEvent;

		if (LojaItemLinhas[Collection].Item[index].Promocional) 
		{
			newInventoryButtonClass.Desconto.SetActive (true);
			newInventoryButtonClass.DescontoText.text = "-" + LojaItemLinhas[Collection].Item[index].Desconto + "%";

			int valorAberto = LojaItemLinhas[Collection].Item[index].Preco_Dinheiro;
			int porcetagemDesconto = LojaItemLinhas[Collection].Item[index].Desconto;
			int valorReduzido = (valorAberto * porcetagemDesconto) / 100;
			LojaItemLinhas[Collection].Item[index].Preco_Dinheiro = LojaItemLinhas[Collection].Item[index].Preco_Dinheiro - valorReduzido;

			int valorAberto2 = LojaItemLinhas[Collection].Item[index].Preco_Ouro;
			int porcetagemDesconto2 = LojaItemLinhas[Collection].Item[index].Desconto;
			int valorReduzido2 = (valorAberto2 * porcetagemDesconto2) / 100;
			LojaItemLinhas[Collection].Item[index].Preco_Ouro = LojaItemLinhas[Collection].Item[index].Preco_Ouro - valorReduzido2;
		}

		newButton.transform.SetParent (Parent_Linhas[Collection].GetChild(0).transform); // ADICIONA FILHO A PIPA
		newButton.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f); // CORRIGE ESCALA
		newButton.transform.GetComponent <RectTransform> ().localPosition = Vector3.zero; // CORRIGE POSICAO
	}



	public void MakeStore_Pipas (int Collection, int index) 
	{
		GameObject newButton = (GameObject)Instantiate (theButton); // BOTAO INSTANTIADO
		InventoryButton newInventoryButtonClass = newButton.GetComponent <InventoryButton> (); // CLASSE ATUAL

		newInventoryButtonClass.Y_Item_image.sprite = LojaItemPipas[Collection].Item[index].ItemSprite;
		newInventoryButtonClass.Y_ButtonEvent.onClick = LojaItemPipas[Collection].Item[index].itemEvent;

		if (LojaItemPipas[Collection].Item[index].Promocional && Inventario.currentScene == "Loja") 
		{
			newInventoryButtonClass.Desconto.SetActive (true);
			newInventoryButtonClass.DescontoText.text = "-" + LojaItemPipas[Collection].Item[index].Desconto + "%";

			int valorAberto = LojaItemPipas[Collection].Item[index].Preco_Dinheiro;
			int porcetagemDesconto = LojaItemPipas[Collection].Item[index].Desconto;
			int valorReduzido = (valorAberto * porcetagemDesconto) / 100;
			LojaItemPipas[Collection].Item[index].Preco_Dinheiro = LojaItemPipas[Collection].Item[index].Preco_Dinheiro - valorReduzido;

			int valorAberto2 = LojaItemPipas[Collection].Item[index].Preco_Ouro;
			int porcetagemDesconto2 = LojaItemPipas[Collection].Item[index].Desconto;
			int valorReduzido2 = (valorAberto2 * porcetagemDesconto2) / 100;
			LojaItemPipas[Collection].Item[index].Preco_Ouro = LojaItemPipas[Collection].Item[index].Preco_Ouro - valorReduzido2;
		}

		newButton.transform.SetParent (Parent_Pipas[Collection].GetChild(0).transform); // ADICIONA FILHO A PIPA
		newButton.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f); // CORRIGE ESCALA
		newButton.transform.GetComponent <RectTransform> ().localPosition = Vector3.zero; // CORRIGE POSICAO
	}



	public void MakeStore_Rabiolas (int Collection, int index) 
	{
		GameObject newButton = (GameObject)Instantiate (theButtonAlternativo); // BOTAO INSTANTIADO
		InventoryButton newInventoryButtonClass = newButton.GetComponent <InventoryButton> (); // CLASSE ATUAL

		newInventoryButtonClass.Y_Item_image.sprite = LojaItemRabiolas[Collection].Item[index].ItemSprite;
		newInventoryButtonClass.Y_ButtonEvent.onClick = LojaItemRabiolas[Collection].Item[index].itemEvent;

		if (LojaItemRabiolas[Collection].Item[index].Promocional && Inventario.currentScene == "Loja") 
		{
			newInventoryButtonClass.Desconto.SetActive (true);
			newInventoryButtonClass.DescontoText.text = "-" + LojaItemRabiolas[Collection].Item[index].Desconto + "%";

			int valorAberto = LojaItemRabiolas[Collection].Item[index].Preco_Dinheiro;
			int porcetagemDesconto = LojaItemRabiolas[Collection].Item[index].Desconto;
			int valorReduzido = (valorAberto * porcetagemDesconto) / 100;
			LojaItemRabiolas[Collection].Item[index].Preco_Dinheiro = LojaItemRabiolas[Collection].Item[index].Preco_Dinheiro - valorReduzido;

			int valorAberto2 = LojaItemRabiolas[Collection].Item[index].Preco_Ouro;
			int porcetagemDesconto2 = LojaItemRabiolas[Collection].Item[index].Desconto;
			int valorReduzido2 = (valorAberto2 * porcetagemDesconto2) / 100;
			LojaItemRabiolas[Collection].Item[index].Preco_Ouro = LojaItemRabiolas[Collection].Item[index].Preco_Ouro - valorReduzido2;
		}

		newButton.transform.SetParent (Parent_Rabiolas[Collection].GetChild(0).transform); // ADICIONA FILHO A PIPA
		newButton.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f); // CORRIGE ESCALA
		newButton.transform.GetComponent <RectTransform> ().localPosition = Vector3.zero; // CORRIGE POSICAO
	}


	public void MakeStore_Carretilhas (int Collection, int index) 
	{
		GameObject newButton = (GameObject)Instantiate (theButton); // BOTAO INSTANTIADO
		InventoryButton newInventoryButtonClass = newButton.GetComponent <InventoryButton> (); // CLASSE ATUAL

		newInventoryButtonClass.Y_Item_image.sprite = LojaItemCarretilhas[Collection].Item[index].ItemSprite;
		newInventoryButtonClass.Y_ButtonEvent.onClick = LojaItemCarretilhas[Collection].Item[index].itemEvent;

		if (LojaItemCarretilhas[Collection].Item[index].Promocional && Inventario.currentScene == "Loja") 
		{
			newInventoryButtonClass.Desconto.SetActive (true);
			newInventoryButtonClass.DescontoText.text = "-" + LojaItemCarretilhas[Collection].Item[index].Desconto + "%";

			int valorAberto = LojaItemCarretilhas[Collection].Item[index].Preco_Dinheiro;
			int porcetagemDesconto = LojaItemCarretilhas[Collection].Item[index].Desconto;
			int valorReduzido = (valorAberto * porcetagemDesconto) / 100;
			LojaItemCarretilhas[Collection].Item[index].Preco_Dinheiro = LojaItemCarretilhas[Collection].Item[index].Preco_Dinheiro - valorReduzido;

			int valorAberto2 = LojaItemCarretilhas[Collection].Item[index].Preco_Ouro;
			int porcetagemDesconto2 = LojaItemCarretilhas[Collection].Item[index].Desconto;
			int valorReduzido2 = (valorAberto2 * porcetagemDesconto2) / 100;
			LojaItemCarretilhas[Collection].Item[index].Preco_Ouro = LojaItemCarretilhas[Collection].Item[index].Preco_Ouro - valorReduzido2;
		}

		newButton.transform.SetParent (Parent_Carretilhas[Collection].GetChild(0).transform); // ADICIONA FILHO A PIPA
		newButton.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f); // CORRIGE ESCALA
		newButton.transform.GetComponent <RectTransform> ().localPosition = Vector3.zero; // CORRIGE POSICAO
	}


	public void MakeStore_Papeis (int Collection, int index) 
	{
		GameObject newButton = (GameObject)Instantiate (theButton); // BOTAO INSTANTIADO
		InventoryButton newInventoryButtonClass = newButton.GetComponent <InventoryButton> (); // CLASSE ATUAL

		newInventoryButtonClass.Y_Item_image.sprite = LojaItem[Collection].Item[index].ItemSprite;
		newInventoryButtonClass.Y_ButtonEvent.onClick = LojaItem[Collection].Item[index].itemEvent;

		if (LojaItem[Collection].Item[index].Promocional && Inventario.currentScene == "Loja") 
		{
			newInventoryButtonClass.Desconto.SetActive (true);
			newInventoryButtonClass.DescontoText.text = "-" + LojaItem[Collection].Item[index].Desconto + "%";

			int valorAberto = LojaItem[Collection].Item[index].Preco_Dinheiro;
			int porcetagemDesconto = LojaItem[Collection].Item[index].Desconto;
			int valorReduzido = (valorAberto * porcetagemDesconto) / 100;
			LojaItem[Collection].Item[index].Preco_Dinheiro = LojaItem[Collection].Item[index].Preco_Dinheiro - valorReduzido;

			int valorAberto2 = LojaItem[Collection].Item[index].Preco_Ouro;
			int porcetagemDesconto2 = LojaItem[Collection].Item[index].Desconto;
			int valorReduzido2 = (valorAberto2 * porcetagemDesconto2) / 100;
			LojaItem[Collection].Item[index].Preco_Ouro = LojaItem[Collection].Item[index].Preco_Ouro - valorReduzido2;
		}
		else if (LojaItem[Collection].Item[index].isFree && Inventario.currentScene == "Loja") 
		{
			newInventoryButtonClass.Desconto.SetActive (true);
			newInventoryButtonClass.Desconto.GetComponent<Image> ().sprite = LojaItem[Collection].Item[index].ImagemAlternativa;
			newInventoryButtonClass.DescontoText.gameObject.SetActive (false);

			LojaItem[Collection].Item[index].Preco_Dinheiro = 0;
			LojaItem[Collection].Item[index].Preco_Ouro = 0;
		}


		newButton.transform.SetParent (Parent_Papeis[Collection].GetChild(0).transform); // ADICIONA FILHO A PIPA
		newButton.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f); // CORRIGE ESCALA
		newButton.transform.GetComponent <RectTransform> ().localPosition = Vector3.zero; // CORRIGE POSICAO

	}



	public void GetPlayerPrefs () {

		// Missing keys read as 0, so the ornament starts hidden on a fresh install.
		OrnamentoActiveIndex = PlayerPrefs.GetInt ("OrnamentoActiveIndex");
		// ORNAMENTO
		OrnamentoIndex = new int [MakeOrnamentos.Count];
		for (int i = 0; i < OrnamentoIndex.Length; i++)
		{
			OrnamentoIndex [i] = PlayerPrefs.GetInt ("OrnamentoIndex" + i);
		}



	}

	/// <summary>
	/// GetPlayerPrefs runs first so the saved ornament state is in place before anything else reads
	/// it. The item lists are not built in the "Build" level.
	/// </summary>
	void Awake () 
	{
		GetPlayerPrefs ();

		if (Application.loadedLevelName != "Build") 
		{
			GetConfiguration (); // CONFIGURAR COLEÇÃO DOS ITENS
		}
	}




	/// <summary>
	/// Net effect is that only the panel at index stays active: it is re-enabled after each
	/// deactivation. index must be within the array; with an empty array nothing is activated.
	/// </summary>
	public void ReturnRabiolaCollection (int index) 
	{
		for (int i = 0; i < Parent_Rabiolas.Length; i++) 
		{
			if (Parent_Rabiolas[i].gameObject.activeSelf) 
			{
				Parent_Rabiolas[i].gameObject.SetActive(false);
			}
			Parent_Rabiolas[index].gameObject.SetActive(true);
		}
	}

	public void ReturnCarretilhaCollection (int index) 
	{
		for (int i = 0; i < Parent_Carretilhas.Length; i++) 
		{
			if (Parent_Carretilhas[i].gameObject.activeSelf) 
			{
				Parent_Carretilhas[i].gameObject.SetActive(false);
			}
			Parent_Carretilhas[index].gameObject.SetActive(true);
		}
	}

	public void ReturnOrnamentoCollection (int index) 
	{
		for (int i = 0; i < Parent_Ornamento.Length; i++) 
		{
			if (Parent_Ornamento[i].gameObject.activeSelf) 
			{
				Parent_Ornamento[i].gameObject.SetActive(false);
			}
			Parent_Ornamento[index].gameObject.SetActive(true);
		}
	}

	public void ReturnPipaCollection (int index) 
	{
		for (int i = 0; i < Parent_Pipas.Length; i++) 
		{
			if (Parent_Pipas[i].gameObject.activeSelf) 
			{
				Parent_Pipas[i].gameObject.SetActive(false);
			}
			Parent_Pipas[index].gameObject.SetActive(true);
		}
	}

	public void ReturnPapelCollection (int index) 
	{
		for (int i = 0; i < Parent_Papeis.Length; i++) 
		{
			if (Parent_Papeis[i].gameObject.activeSelf) 
			{
				Parent_Papeis[i].gameObject.SetActive(false);
			}
			Parent_Papeis[index].gameObject.SetActive(true);
		}
	}
	public void ReturnOtherCollection (int index) {

		for (int i = 0; i < Parent_Outros.Length; i++) 
		{
			if (Parent_Outros[i].gameObject.activeSelf) 
			{
				Parent_Outros[i].gameObject.SetActive(false);
			}
			Parent_Outros[index].gameObject.SetActive(true);
		}


		// In the shop level some tabs also open a fixed extra panel and showcase: 0 lines, 3
		// ornament, 7 tails, 9 reels, 24 paper. Index 2 opens nothing extra. Parent_Outros needs
		// at least 27 entries for these fixed indices.
		if (Application.loadedLevelName == "Loja") 
		{
			if (index == 0) 
			{
				// ABRIR LINHAS
				Parent_Outros[14].gameObject.SetActive(true);
				ReturnMostruario (0);
			}

			if (index == 2) 
			{
			}

			if (index == 3) 
			{
				// ABRIR ORNAMENTO
				Parent_Outros[15].gameObject.SetActive(true);
				ReturnMostruario (0);
			}
			if (index == 7) 
			{
				Parent_Outros[18].gameObject.SetActive(true);
				ReturnMostruario (2);
				// ABRIR RABIOLAS
			}
			if (index == 9) 
			{
				Parent_Outros[26].gameObject.SetActive(true);
				// ABRIR LOJA CARRETILHAS
			}
			if (index == 24) 
			{
				Parent_Outros[23].gameObject.SetActive(true);
				ReturnMostruario (3);
				// ABRIR LOJA PAPEL
			}


		}
	} // END RETURN OTHER




	/// <summary>
	/// Shows one showcase object and hides the rest, only in the shop scene.
	/// </summary>
	void ReturnMostruario (int index) {

		if (Inventario.currentScene == "Loja") 
		{
			for (int i = 0; i < Mostruario.Length; i++) 
			{
				if (Mostruario[i].activeSelf) 
				{
					Mostruario[i].SetActive (false);
				}
				Mostruario[index].SetActive (true);
			}
		}

	}



	void TheStart () 
	{
		// A saved value of 1 means the top ornament was left visible.
		if (OrnamentoActiveIndex == 1) 
		{
			OrnamentoSuperior.SetActive (true);
			OrnamentoActiveBool = true;
		}

		MakeOrnamentoStore (0);
	}

	/// <summary>
	/// The ornament restore and ornament list run in every level except the shop level.
	/// </summary>
	void Start () {

		if (Application.loadedLevelName != "Loja") 
		{
			TheStart ();
		}


		if (Inventario.currentScene == "Loja") 
		{
			// The shop preview places the kite at a fixed pose and turns on free rotation instead
			// of the scene animation; the line renderer and the tail, line and reel buttons are
			// hidden there.
			localLinhaLoja.SetActive (false);
			PipaLoja.transform.position = new Vector3 (-5.280f, 2.5f, 18.54f);
			PipaLoja.transform.eulerAngles = new Vector3 (30, 0, 356f);
			PipaLoja.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
			sceneAnimator.enabled = false;
			sceneRotation.enabled = true;

			SceneHUDInventory.SetActive (false);
			SceneHUDLoja.SetActive (true);

			ButtonRabiola.SetActive (false);
	
			inventoryAcess.lineRenderer.enabled = false;
			ButtonLinha.SetActive (false);

			ButtonCarretilha.SetActive (false);


		} // END LOJA

		if (Inventario.currentScene == "Inventario") 
		{
			// In the inventory the upgrade screen is shown and everything in RemoveInventory is
			// hidden.
			upgradeScreen.SetActive (true);
			for (int i = 0; i < RemoveInventory.Length; i++) 
			{
				RemoveInventory[i].SetActive (false);
			}

			SceneHUDInventory.SetActive (true);
			SceneHUDLoja.SetActive (false);
		}


		
	} // END START





	void Update () {
#if UNITY_EDITOR
		if (Input.GetKeyDown (KeyCode.U)) 
		{
			// In the editor, pressing U erases every PlayerPrefs key, including balances and
			// purchased flags, so the shop treats everything as unowned on the next build.
			PlayerPrefs.DeleteAll ();
		}
#endif
	}



	void MakeOrnamentoStore (int storeOrInventory) 
	{
		// Only mode 0 builds anything; each MakeOrnamentos entry becomes a button under
		// ParenteUniversal[0].
		if (storeOrInventory == 0) 
		{
			foreach (var item in MakeOrnamentos) // CRIAR ITENS
			{
				GameObject newButton = (GameObject)Instantiate (theButton); // BOTAO INSTANTIADO
				InventoryButton newInventoryButtonClass = newButton.GetComponent <InventoryButton> (); // CLASSE ATUAL
				newInventoryButtonClass.Y_Item_image.sprite = item.Background; // IMAGEM DO ITEM
				newInventoryButtonClass.Y_Colecao.sprite = item.ColecaoItem; // IMAGEM DA COLEÇÃO
				newInventoryButtonClass.Y_Raridade.sprite = item.Raridade; // IMAGEM DA RARIDADE
				newInventoryButtonClass.Y_ButtonEvent.onClick = item.b_event; // EVENTO DE CLICK DO BOTÃO
				newButton.transform.SetParent (ParenteUniversal [0]); // ADICIONA FILHO A PIPA
				newButton.transform.GetComponent <RectTransform> ().localPosition = Vector3.zero; // CORRIGE POSIÇÃO
				newButton.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f); // CORRIGE ESCALA
				newButton.transform.localRotation = Quaternion.identity; // CORRIGE ROTAÇÃO
			}
		}
	}


	/// <summary>
	/// Each call flips the current state; OrnamentoActiveIndex mirrors it (1 visible, 0 hidden) so
	/// SaveInfo can persist it for TheStart.
	/// </summary>
	public void ActiveOrnamento (bool isActive) 
	{
		OrnamentoActiveBool = !OrnamentoActiveBool;
		OrnamentoSuperior.SetActive (OrnamentoActiveBool);
		if (OrnamentoActiveBool) 
		{
			OrnamentoActiveIndex = 1;
		} 
		else 
		{
			OrnamentoActiveIndex = 0;
		}
	}


	/// <summary>
	/// Reports only whether a network is available to the device, not whether any server answers.
	/// </summary>
	public static bool HasConnection ()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			print ("um");
			return true;
		}
		else
		{
			print ("dois");
			return false;
		}
	}

	/// <summary>
	/// Only the ornament visibility is saved here; purchases and balances are saved inside BuyItem.
	/// </summary>
	public void SaveInfo () {

		PlayerPrefs.SetInt ("OrnamentoActiveIndex", OrnamentoActiveIndex);
	}


	public void BuyItem (string Id) {

		

		// Id layout: chars 0-1 are the item index inside its collection, char 2 the collection
		// index, char 3 the item kind (0 paper, 1 line, 2 tail, 3 kite, 4 ornament, 5 reel) and
		// char 4 the colour flag used only for tails. Id must have at least 5 characters or the
		// indexing below throws. Example: "07130" gives item 7, collection 1, kind kite, colour 0.
		string valoresDeCategoria = Id.Substring (0, 2); // id
		string valoresDeTipos = Id [2].ToString (); // coleção
		string valoresDeColecao = Id [3].ToString (); // tipo de item
		string valoresDeCores = Id [4].ToString (); // muda cor 0, ou 1


		// The purchase buttons are all re-enabled together; only the first one is checked as the
		// marker.
		if (!botoesDeCompra [0].interactable) 
		{
			for (int i = 0; i < botoesDeCompra.Length; i++) 
			{
				botoesDeCompra [i].interactable = true;
			}
		}

		// Kept so BuyItemFinal can replay the same Id once the player picks cash or gold.
		codigoDeBarras = Id;

		if (valoresDeColecao == "0") 
		{
			inventoryAcess.colecaoId = int.Parse (valoresDeCategoria);
			inventoryAcess.colecaoIndex = int.Parse (valoresDeTipos);
			inventoryAcess.MakeKite ("Texture");

			StoreKiteMaterial.mainTexture = inventoryAcess.ColecoesPapeis [inventoryAcess.colecaoIndex].Colecoes [inventoryAcess.colecaoId];	
			uiManagerAcess.nomeItem.text = uiManagerAcess.idiomaManager[0].Idioma[uiManagerAcess.IdiomaID] + " " +  LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].ItemName[uiManagerAcess.IdiomaID];

			if (LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].isFree) 
			{
				uiManagerAcess.Ouro.text = "Free";
				uiManagerAcess.Dinheiro.text = "Free";
			}
			else 
			{
				uiManagerAcess.Ouro.text = LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].Preco_Ouro.ToString();
				uiManagerAcess.Dinheiro.text = LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].Preco_Dinheiro.ToString();
			}

			uiManagerAcess.HUDColecao [0].sprite = LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].ItemSprite;
			uiManagerAcess.HUDColecao [1].sprite = LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].itemRarity;
			uiManagerAcess.HUDColecao [2].sprite = LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].itemCollection;



			upgradeAcess.value1 = LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].valor;

			// BuyItem also serves as the preview call. Nothing is charged unless Acao is
			// "Dinheiro" or "Ouro", so every path that refuses a purchase sets Acao to "Null" to
			// keep the next preview from buying.
			if (Acao == "Dinheiro") 
			{
				if (LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].isFree) 
				{
					// Free items are granted only while a network is reported; without one the
					// connection screen is shown and nothing is saved. The balance is written back
					// unchanged.
					if (HasConnection () == true) 
					{
						// Ownership key is prefix + collection + item, parsed to int first so "07"
						// becomes 7. This matches the key GetConfiguration reads with a.ToString()
						// + b.ToString(): collection 1, item 7 gives "_Pape17" in both places.
						PlayerPrefs.SetInt ("_Pape" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
						PlayerPrefs.SetInt ("dinheiro_DINHEIRO" , inventoryAcess.dinheiro_DINHEIRO);
						Application.LoadLevel (Application.loadedLevelName);
					} 
					else 
					{
						TelaDeConexão.SetActive (true);
						Acao = "Null";
					}
				} 
				else 
				{
					// Uses >=, so an exact balance is accepted and leaves it at 0.
					if (inventoryAcess.dinheiro_DINHEIRO >= LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].Preco_Dinheiro) 
					{
						// Balance is reduced in memory, then the ownership flag and new balance
						// are saved before the scene reload, so the reloaded scene reads them
						// back. Reordering the reload ahead of the saves would drop the purchase.
						inventoryAcess.dinheiro_DINHEIRO -= LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].Preco_Dinheiro; // descontando dinheiro normal
						PlayerPrefs.SetInt ("_Pape" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
						PlayerPrefs.SetInt ("dinheiro_DINHEIRO" , inventoryAcess.dinheiro_DINHEIRO);
						// Reloading the current level rebuilds every list through Awake and
						// GetConfiguration, which is how a bought item leaves the shop and shows
						// up in the inventory.
						Application.LoadLevel (Application.loadedLevelName);
					} 
					else 
					{
						Acao = "Null";
						confirmacao_comprar.SetActive (false);
						dinheiro_insuficiente.SetActive (true);
					}
				}
			} 
			else if (Acao == "Ouro") 
			{
				if (LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].isFree) 
				{
					if (HasConnection () == true) 
					{
						PlayerPrefs.SetInt ("_Pape" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
						PlayerPrefs.SetInt ("dinheiro_DINHEIRO" , inventoryAcess.dinheiro_DINHEIRO);
						Application.LoadLevel (Application.loadedLevelName);
					} 
					else 
					{
						TelaDeConexão.SetActive (true);
						Acao = "Null";
					}
				} 
				else 
				{
					if (inventoryAcess.dinheiro_OURO >= LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].Preco_Ouro) 
					{
						inventoryAcess.dinheiro_OURO -= LojaItem[inventoryAcess.colecaoIndex].Item[inventoryAcess.colecaoId].Preco_Ouro; // descontando dinheiro normal
						PlayerPrefs.SetInt ("_Pape" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
						PlayerPrefs.SetInt ("dinheiro_OURO" , inventoryAcess.dinheiro_OURO);
						Application.LoadLevel (Application.loadedLevelName);
					} 
					else 
					{
						Acao = "Null";
						confirmacao_comprar.SetActive (false);
						dinheiro_insuficiente.SetActive (true);
					}
				}
			}

		} 
		else if (valoresDeColecao == "1") 
		{
			inventoryAcess.colecaoLinhaId = int.Parse(valoresDeCategoria);
			inventoryAcess.MakeKite ("Linha");

			// Only the item index comes from Id here; the collection index used in the lookups
			// below is whatever Inventario already holds in colecaoLinhaIndex.
			inventoryAcess.main_Material_Linha.SetTexture ("_MainTex", inventoryAcess.ColecoesLinha[0].Colecoes[int.Parse(valoresDeCategoria)]);
			uiManagerAcess.Ouro.text = LojaItemLinhas[inventoryAcess.colecaoLinhaIndex].Item[inventoryAcess.colecaoLinhaId].Preco_Ouro.ToString();
			uiManagerAcess.Dinheiro.text = LojaItemLinhas[inventoryAcess.colecaoLinhaIndex].Item[inventoryAcess.colecaoLinhaId].Preco_Dinheiro.ToString();
			uiManagerAcess.HUDColecao [0].sprite = LojaItemLinhas[inventoryAcess.colecaoLinhaIndex].Item[inventoryAcess.colecaoLinhaId].ItemSprite;
			uiManagerAcess.HUDColecao [1].sprite = LojaItemLinhas[inventoryAcess.colecaoLinhaIndex].Item[inventoryAcess.colecaoLinhaId].itemRarity;
			uiManagerAcess.HUDColecao [2].sprite = LojaItemLinhas[inventoryAcess.colecaoLinhaIndex].Item[inventoryAcess.colecaoLinhaId].itemCollection;


			// Each item kind writes its own slot in Upgrades (paper value1, ornament value2, tail
			// value3, kite value4, reel value5, line value6) before CheckUpgrades runs.
			upgradeAcess.value6 = LojaItemLinhas[inventoryAcess.colecaoLinhaIndex].Item[inventoryAcess.colecaoLinhaId].valor;

			if (Acao == "Dinheiro") 
			{
				if (inventoryAcess.dinheiro_DINHEIRO >= LojaItemLinhas[inventoryAcess.colecaoLinhaIndex].Item[inventoryAcess.colecaoLinhaId].Preco_Dinheiro) 
				{
					inventoryAcess.dinheiro_DINHEIRO -= LojaItemLinhas[inventoryAcess.colecaoLinhaIndex].Item[inventoryAcess.colecaoLinhaId].Preco_Dinheiro; // descontando dinheiro normal
					PlayerPrefs.SetInt ("_Linha" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
					PlayerPrefs.SetInt ("dinheiro_DINHEIRO" , inventoryAcess.dinheiro_DINHEIRO);
					Application.LoadLevel (Application.loadedLevelName);
				} 
				else 
				{
					Acao = "Null";
					confirmacao_comprar.SetActive (false);
					dinheiro_insuficiente.SetActive (true);
				}


			} 
			else if (Acao == "Ouro") 
			{
				if (inventoryAcess.dinheiro_OURO >= LojaItemLinhas[inventoryAcess.colecaoLinhaIndex].Item[inventoryAcess.colecaoLinhaId].Preco_Ouro) 
				{
					inventoryAcess.dinheiro_OURO -= LojaItemLinhas[inventoryAcess.colecaoLinhaIndex].Item[inventoryAcess.colecaoLinhaId].Preco_Ouro; // descontando dinheiro normal
					PlayerPrefs.SetInt ("_Linha" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
					PlayerPrefs.SetInt ("dinheiro_OURO" , inventoryAcess.dinheiro_OURO);
					Application.LoadLevel (Application.loadedLevelName);
				} 
				else 
				{
					Acao = "Null";
					confirmacao_comprar.SetActive (false);
					dinheiro_insuficiente.SetActive (true);
				}
			}
		} 
		else if (valoresDeColecao == "2") 
		{
			inventoryAcess.colecaoRabiolaId = int.Parse (valoresDeCategoria);
			inventoryAcess.colecaoRabiolaIndex = int.Parse (valoresDeTipos);
			// Char 4 of Id is parsed here; a non-digit there makes int.Parse throw.
			inventoryAcess.IsChangeColor = int.Parse (valoresDeCores);

			inventoryAcess.MakeKite("Rabiola");
			uiManagerAcess.nomeItem.text = uiManagerAcess.idiomaManager[2].Idioma[uiManagerAcess.IdiomaID] + " " +  LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].ItemName[uiManagerAcess.IdiomaID];
			uiManagerAcess.Ouro.text = LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].Preco_Ouro.ToString();
			uiManagerAcess.Dinheiro.text = LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].Preco_Dinheiro.ToString();
			uiManagerAcess.HUDColecao [0].sprite = LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].ItemSprite;
			uiManagerAcess.HUDColecao [1].sprite = LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].itemRarity;
			uiManagerAcess.HUDColecao [2].sprite = LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].itemCollection;

		
			upgradeAcess.value3 = LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].valor;

			if (Acao == "Dinheiro") 
			{
				if (inventoryAcess.dinheiro_DINHEIRO >= LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].Preco_Dinheiro) 
				{
					inventoryAcess.dinheiro_DINHEIRO -= LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].Preco_Dinheiro; // descontando dinheiro normal
					PlayerPrefs.SetInt ("_Rabi" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
					PlayerPrefs.SetInt ("dinheiro_DINHEIRO" , inventoryAcess.dinheiro_DINHEIRO);
					Application.LoadLevel (Application.loadedLevelName);
				} 
				else 
				{
					Acao = "Null";
					confirmacao_comprar.SetActive (false);
					dinheiro_insuficiente.SetActive (true);
				}


			} 
			else if (Acao == "Ouro") 
			{
				if (inventoryAcess.dinheiro_OURO >= LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].Preco_Ouro) 
				{
					inventoryAcess.dinheiro_OURO -= LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].Preco_Ouro; // descontando dinheiro normal
					PlayerPrefs.SetInt ("_Rabi" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
					PlayerPrefs.SetInt ("dinheiro_OURO" , inventoryAcess.dinheiro_OURO);
					Application.LoadLevel (Application.loadedLevelName);
				} 
				else 
				{
					Acao = "Null";
					confirmacao_comprar.SetActive (false);
					dinheiro_insuficiente.SetActive (true);
				}
			}
		} 
		else if (valoresDeColecao == "3") 
		{
			inventoryAcess.colecaoPipaId = int.Parse (valoresDeCategoria);
			inventoryAcess.colecaoPipaIndex = int.Parse (valoresDeTipos);
			inventoryAcess.MakeKite("Pipa");

			// The name prefix row in idiomaManager matches the item kind code: 0 paper, 2 tail, 3
			// kite, 4 ornament, 5 reel.
			uiManagerAcess.nomeItem.text = uiManagerAcess.idiomaManager[3].Idioma[uiManagerAcess.IdiomaID] + " " +  LojaItemPipas[inventoryAcess.colecaoPipaIndex].Item[inventoryAcess.colecaoPipaId].ItemName[uiManagerAcess.IdiomaID];
			uiManagerAcess.Ouro.text = LojaItemPipas[inventoryAcess.colecaoPipaIndex].Item[inventoryAcess.colecaoPipaId].Preco_Ouro.ToString();
			uiManagerAcess.Dinheiro.text = LojaItemPipas[inventoryAcess.colecaoPipaIndex].Item[inventoryAcess.colecaoPipaId].Preco_Dinheiro.ToString();
			uiManagerAcess.HUDColecao [0].sprite = LojaItemPipas[inventoryAcess.colecaoPipaIndex].Item[inventoryAcess.colecaoPipaId].ItemSprite;
			uiManagerAcess.HUDColecao [1].sprite = LojaItemPipas[inventoryAcess.colecaoPipaIndex].Item[inventoryAcess.colecaoPipaId].itemRarity;
			uiManagerAcess.HUDColecao [2].sprite = LojaItemPipas[inventoryAcess.colecaoPipaIndex].Item[inventoryAcess.colecaoPipaId].itemCollection;

			upgradeAcess.value4 = LojaItemPipas[inventoryAcess.colecaoPipaIndex].Item[inventoryAcess.colecaoPipaId].valor;

			// The ornament is rebuilt so it follows the newly previewed kite when it is currently
			// shown.
			if (inventoryAcess.isShowOrnamento == "Active") 
			{
				inventoryAcess.MakeKite ("OrnamentoSuperior");
			}

			if (Acao == "Dinheiro") 
			{
				if (inventoryAcess.dinheiro_DINHEIRO >= LojaItemPipas[inventoryAcess.colecaoPipaIndex].Item[inventoryAcess.colecaoPipaId].Preco_Dinheiro) 
				{
					inventoryAcess.dinheiro_DINHEIRO -= LojaItemPipas[inventoryAcess.colecaoPipaIndex].Item[inventoryAcess.colecaoPipaId].Preco_Dinheiro; // descontando dinheiro normal
					PlayerPrefs.SetInt ("_Pipa" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
					PlayerPrefs.SetInt ("dinheiro_DINHEIRO" , inventoryAcess.dinheiro_DINHEIRO);
					Application.LoadLevel (Application.loadedLevelName);
				} 
				else 
				{
					Acao = "Null";
					confirmacao_comprar.SetActive (false);
					dinheiro_insuficiente.SetActive (true);
				}


			} 
			else if (Acao == "Ouro") 
			{
				if (inventoryAcess.dinheiro_OURO >= LojaItemPipas[inventoryAcess.colecaoPipaIndex].Item[inventoryAcess.colecaoPipaId].Preco_Ouro) 
				{
					inventoryAcess.dinheiro_OURO -= LojaItemPipas[inventoryAcess.colecaoPipaIndex].Item[inventoryAcess.colecaoPipaId].Preco_Ouro; // descontando dinheiro normal
					PlayerPrefs.SetInt ("_Pipa" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
					PlayerPrefs.SetInt ("dinheiro_OURO" , inventoryAcess.dinheiro_OURO);
					Application.LoadLevel (Application.loadedLevelName);
				} 
				else 
				{
					Acao = "Null";
					confirmacao_comprar.SetActive (false);
					dinheiro_insuficiente.SetActive (true);
				}
			}
		} 
		else if (valoresDeColecao == "4") 
		{
			inventoryAcess.colecaoOrnamentoId = int.Parse (valoresDeCategoria);
			inventoryAcess.colecaoornamentoIndex = int.Parse (valoresDeTipos);

			inventoryAcess.MakeKite("OrnamentoSuperior");
			// Forces the ornament visible so the previewed item can be seen.
			inventoryAcess.ActiveOrnamento ("Active");


			uiManagerAcess.nomeItem.text = uiManagerAcess.idiomaManager[4].Idioma[uiManagerAcess.IdiomaID] + " " +  LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].ItemName[uiManagerAcess.IdiomaID];
			if (LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].isFree) 
			{
				uiManagerAcess.Ouro.text = "Free";
				uiManagerAcess.Dinheiro.text = "Free";
			}
			else 
			{
				uiManagerAcess.Ouro.text = LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].Preco_Ouro.ToString();
				uiManagerAcess.Dinheiro.text = LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].Preco_Dinheiro.ToString();
			}
			uiManagerAcess.HUDColecao [0].sprite = LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].ItemSprite;
			uiManagerAcess.HUDColecao [1].sprite = LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].itemRarity;
			uiManagerAcess.HUDColecao [2].sprite = LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].itemCollection;

			upgradeAcess.value2 = LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].valor;

			if (Acao == "Dinheiro") 
			{
				// Ornaments follow the same free-item rule as papers: granted only with a network
				// and without charging.
				if (LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].isFree) 
				{
					if (HasConnection () == true) 
					{
						PlayerPrefs.SetInt ("_Orna" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
						PlayerPrefs.SetInt ("dinheiro_DINHEIRO" , inventoryAcess.dinheiro_DINHEIRO);
						Application.LoadLevel (Application.loadedLevelName);
					} 
					else 
					{
						TelaDeConexão.SetActive (true);
						Acao = "Null";
					}
				} 
				else 
				{
					if (inventoryAcess.dinheiro_DINHEIRO >= LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].Preco_Dinheiro) 
					{
						inventoryAcess.dinheiro_DINHEIRO -= LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].Preco_Dinheiro; // descontando dinheiro normal
						PlayerPrefs.SetInt ("_Orna" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
						PlayerPrefs.SetInt ("dinheiro_DINHEIRO" , inventoryAcess.dinheiro_DINHEIRO);
						Application.LoadLevel (Application.loadedLevelName);
					} 
					else 
					{
						Acao = "Null";
						confirmacao_comprar.SetActive (false);
						dinheiro_insuficiente.SetActive (true);
					}
				}
			} 
			else if (Acao == "Ouro") 
			{
				if (LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].isFree) 
				{
					if (HasConnection () == true) 
					{
						PlayerPrefs.SetInt ("_Orna" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
						PlayerPrefs.SetInt ("dinheiro_OURO" , inventoryAcess.dinheiro_OURO);
						Application.LoadLevel (Application.loadedLevelName);
					} 
					else 
					{
						TelaDeConexão.SetActive (true);
						Acao = "Null";
					}
				} 
				else 
				{
					if (inventoryAcess.dinheiro_OURO >= LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].Preco_Ouro) 
					{
						inventoryAcess.dinheiro_OURO -= LojaItemOrnamentos[inventoryAcess.colecaoornamentoIndex].Item[inventoryAcess.colecaoOrnamentoId].Preco_Ouro; // descontando dinheiro normal
						PlayerPrefs.SetInt ("_Orna" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
						PlayerPrefs.SetInt ("dinheiro_OURO" , inventoryAcess.dinheiro_OURO);
						Application.LoadLevel (Application.loadedLevelName);
					} 
					else 
					{
						Acao = "Null";
						confirmacao_comprar.SetActive (false);
						dinheiro_insuficiente.SetActive (true);
					}
				}
			}
		} 
		else if (valoresDeColecao == "5") 
		{
			inventoryAcess.colecaoCarretilhaId = int.Parse (valoresDeCategoria);
			inventoryAcess.colecaoCarretilhaIndex = int.Parse (valoresDeTipos);

			inventoryAcess.MakeKite("Carretilha");
			uiManagerAcess.nomeItem.text = uiManagerAcess.idiomaManager[5].Idioma[uiManagerAcess.IdiomaID] + " " + LojaItemCarretilhas[inventoryAcess.colecaoCarretilhaIndex].Item[inventoryAcess.colecaoCarretilhaId].ItemName[uiManagerAcess.IdiomaID];
			uiManagerAcess.Ouro.text = LojaItemCarretilhas[inventoryAcess.colecaoCarretilhaIndex].Item[inventoryAcess.colecaoCarretilhaId].Preco_Ouro.ToString();
			uiManagerAcess.Dinheiro.text = LojaItemCarretilhas[inventoryAcess.colecaoCarretilhaIndex].Item[inventoryAcess.colecaoCarretilhaId].Preco_Dinheiro.ToString();
			uiManagerAcess.HUDColecao [0].sprite = LojaItemCarretilhas[inventoryAcess.colecaoCarretilhaIndex].Item[inventoryAcess.colecaoCarretilhaId].ItemSprite;
			uiManagerAcess.HUDColecao [1].sprite = LojaItemCarretilhas[inventoryAcess.colecaoCarretilhaIndex].Item[inventoryAcess.colecaoCarretilhaId].itemRarity;
			uiManagerAcess.HUDColecao [2].sprite = LojaItemCarretilhas[inventoryAcess.colecaoCarretilhaIndex].Item[inventoryAcess.colecaoCarretilhaId].itemCollection;
			upgradeAcess.value5 = LojaItemCarretilhas[inventoryAcess.colecaoCarretilhaIndex].Item[inventoryAcess.colecaoCarretilhaId].valor;

			if (Acao == "Dinheiro") 
			{
				if (inventoryAcess.dinheiro_DINHEIRO >= LojaItemCarretilhas[inventoryAcess.colecaoCarretilhaIndex].Item[inventoryAcess.colecaoCarretilhaId].Preco_Dinheiro) 
				{
					inventoryAcess.dinheiro_DINHEIRO -= LojaItemCarretilhas[inventoryAcess.colecaoCarretilhaIndex].Item[inventoryAcess.colecaoCarretilhaId].Preco_Dinheiro; // descontando dinheiro normal
					PlayerPrefs.SetInt ("_Carr" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
					PlayerPrefs.SetInt ("dinheiro_DINHEIRO" , inventoryAcess.dinheiro_DINHEIRO);
					Application.LoadLevel (Application.loadedLevelName);
				} 
				else 
				{
					Acao = "Null";
					confirmacao_comprar.SetActive (false);
					dinheiro_insuficiente.SetActive (true);
				}


			} 
			else if (Acao == "Ouro") 
			{
				if (inventoryAcess.dinheiro_OURO >= LojaItemCarretilhas[inventoryAcess.colecaoCarretilhaIndex].Item[inventoryAcess.colecaoCarretilhaId].Preco_Ouro) 
				{
					inventoryAcess.dinheiro_OURO -= LojaItemCarretilhas[inventoryAcess.colecaoCarretilhaIndex].Item[inventoryAcess.colecaoCarretilhaId].Preco_Ouro; // descontando dinheiro normal
					PlayerPrefs.SetInt ("_Carr" + int.Parse(valoresDeTipos) + int.Parse(valoresDeCategoria), 1); // MARCAR COMO Ja COMPRADO!
					PlayerPrefs.SetInt ("dinheiro_OURO" , inventoryAcess.dinheiro_OURO);
					Application.LoadLevel (Application.loadedLevelName);
				} 
				else 
				{
					Acao = "Null";
					confirmacao_comprar.SetActive (false);
					dinheiro_insuficiente.SetActive (true);
				}
			}

		}
		// Runs after every branch, including preview-only calls and refused purchases.
		upgradeAcess.CheckUpgrades ("Default");
	

	} // end buy item


	/// <summary>
	/// "0" selects cash and "1" gold; any other value leaves Acao as it was before replaying the
	/// stored Id.
	/// </summary>
	public void BuyItemFinal (string tipo) {

		if (tipo == "0") 
		{
			Acao = "Dinheiro";
		}
		if (tipo == "1") 
		{
			Acao = "Ouro";
		}
		BuyItem (codigoDeBarras);


	}


} // END CLASSE
