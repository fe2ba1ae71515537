// Level Loja, which serves the shop and the inventory (Inventario.currentScene says which), and
// level Inventario with the attributes screen.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Row k names kind k, the first column of catalogue, in two languages, and each pair becomes
	/// an IdiomaManager's Idioma.
	/// </summary>
	static readonly string[,] kinds = { { "Papel", "Paper" }, { "Linha", "Line" }, { "Rabiola", "Tail" }, { "Pipa", "Kite" }, { "Ornamento", "Ornament" }, { "Carretilha", "Reel" } };

	// kind, collection, item, default, cash, gold, discount %, free, colour flag (tails)
	static readonly int[,] catalogue = {
		{ 0, 0, 0, 1, 0, 0, 0, 0, 0 }, { 0, 0, 1, 0, 99, 10, 15, 0, 0 }, { 0, 0, 2, 0, 50, 1, 0, 1, 0 }, { 0, 0, 3, 0, 500, 5, 0, 0, 0 }, { 0, 1, 0, 0, 300, 3, 0, 0, 0 },
		{ 1, 0, 0, 1, 0, 0, 0, 0, 0 }, { 1, 0, 1, 0, 200, 2, 0, 0, 0 }, { 1, 0, 2, 0, 300, 3, 10, 0, 0 },
		{ 2, 0, 0, 1, 0, 0, 0, 0, 1 }, { 2, 0, 1, 0, 150, 2, 0, 0, 1 }, { 2, 0, 2, 0, 250, 3, 0, 0, 0 },
		{ 3, 0, 0, 1, 0, 0, 0, 0, 0 }, { 3, 0, 1, 0, 1000, 10, 0, 0, 0 }, { 3, 1, 0, 0, 800, 8, 20, 0, 0 }, { 3, 1, 1, 0, 1200, 12, 0, 0, 0 },
		{ 4, 0, 0, 1, 0, 0, 0, 0, 0 }, { 4, 0, 1, 0, 100, 1, 0, 1, 0 }, { 4, 0, 2, 0, 250, 3, 0, 0, 0 },
		{ 5, 0, 0, 1, 0, 0, 0, 0, 0 }, { 5, 0, 1, 0, 400, 4, 0, 0, 0 }, { 5, 0, 2, 0, 600, 6, 0, 0, 0 },
	};

	/// <summary>
	/// Builds the shop on Kite and LojaOn: kite 0 is shown under the Pipas root, the HUD labels and
	/// purchase confirmation are set up, every catalogue row becomes a store item in its kind's
	/// collection, and one panel is made per collection.
	/// </summary>
	static void Shop()
	{
		GameObject canvas = Ui("Canvas", null);
		Inventario inv = Kite(canvas);
		Loja loja = LojaOn(inv, canvas);
		UiManager ui = inv.UiManagerAcess;
		// FindChild looks among kite 0's direct children for the Ornamento made by Kite.
		inv.OrnamentoLocal = inv.PipasGameObject[0].transform.FindChild("Ornamento").GetComponent<SpriteRenderer>();
		// The second template shares theButton's inactive Prefabs holder.
		loja.theButtonAlternativo = ItemButton("theButtonAlternativo", loja.theButton.transform.parent.gameObject);
		loja.isFreeImage = new Sprite("Gratis");
		loja.MakeOrnamentos = new List<BuyPipa>();
		loja.PipaLoja = inv.PipasGameObject[0].transform.parent.gameObject;
		inv.PipasGameObject[0].SetActive(true);
		loja.sceneRotation = loja.PipaLoja.AddComponent<Rotation>();
		// Rotation is added to the Pipas root but starts disabled.
		loja.sceneRotation.enabled = false;
		loja.sceneAnimator = Object("Cena", null).AddComponent<Animator>();
		loja.localLinhaLoja = inv.LocalLinha.gameObject;
		loja.StoreKiteMaterial = new Material("Pipa da Loja");

		ui.nomeItem = Label("NomeItem", canvas, "");
		ui.Dinheiro = Label("PrecoDinheiro", canvas, "");
		ui.Ouro = Label("PrecoOuro", canvas, "");
		ui.HUDColecao = new[] { Ui("HUDItem", canvas).AddComponent<Image>(), Ui("HUDRaridade", canvas).AddComponent<Image>(), Ui("HUDColecao", canvas).AddComponent<Image>() };
		ui.idiomaManager = new IdiomaManager[6];
		for (int k = 0; k < 6; k++) ui.idiomaManager[k] = new IdiomaManager { Idioma = new[] { kinds[k, 0], kinds[k, 1] } };
		loja.RemoveInventory = new[] { ui.Dinheiro.gameObject, ui.Ouro.gameObject };

		loja.SceneHUDLoja = Ui("HUDLoja", canvas);
		loja.confirmacao_comprar = Ui("Confirmacao", canvas);
		loja.confirmacao_comprar.SetActive(false);
		ButtonOn("Comprar", loja.SceneHUDLoja, () => loja.confirmacao_comprar.SetActive(true));
		// The confirmation starts hidden; Comprar opens it, and its two buttons call BuyItemFinal
		// with "0" from PagarDinheiro and "1" from PagarOuro.
		loja.botoesDeCompra = new[] { ButtonOn("PagarDinheiro", loja.confirmacao_comprar, () => loja.BuyItemFinal("0")), ButtonOn("PagarOuro", loja.confirmacao_comprar, () => loja.BuyItemFinal("1")) };
		loja.dinheiro_insuficiente = Hidden("DinheiroInsuficiente", canvas, "Dinheiro insuficiente");
		loja.TelaDeConexão = Hidden("TelaDeConexao", canvas, "Sem conexao");
		loja.SceneHUDInventory = Ui("HUDInventario", canvas);
		loja.ButtonOrnamento = new[] { ButtonOn("OrnamentoOn", loja.SceneHUDInventory, () => inv.ActiveOrnamento("Active")).gameObject, ButtonOn("OrnamentoOff", loja.SceneHUDInventory, () => inv.ActiveOrnamento("DeActive")).gameObject };
		foreach (GameObject b in loja.ButtonOrnamento) b.SetActive(false);
		ButtonOn("Salvar", loja.SceneHUDInventory, () => inv.isPlayerPrefs("Set"));

		loja.upgradeAcess = Object("Upgrades", null).AddComponent<Upgrades>();
		loja.upgradeScreen = Ui("TelaUpgrades", canvas);
		loja.upgradeAcess.valueTexts = new Text[6];
		for (int i = 0; i < 6; i++) loja.upgradeAcess.valueTexts[i] = Label("Valor " + (i + 1), loja.upgradeScreen, "");
		loja.upgradeScreen.SetActive(false);

		// Twenty-seven extra panels, all hidden; tab buttons exist only for indexes 0, 2, 3, 7, 9
		// and 24.
		loja.Parent_Outros = new Transform[27];
		for (int i = 0; i < 27; i++)
		{
			loja.Parent_Outros[i] = Ui("Outros " + i, canvas).transform;
			loja.Parent_Outros[i].gameObject.SetActive(false);
		}
		foreach (int tab in new[] { 0, 2, 3, 7, 9, 24 })
		{
			// A foreach variable is new on each pass, so each tab lambda keeps its own index
			// without a copy.
			Button button = ButtonOn("Aba " + tab, canvas, () => loja.ReturnOtherCollection(tab));
			if (tab == 0) loja.ButtonLinha = button.gameObject;
			if (tab == 7) loja.ButtonRabiola = button.gameObject;
			if (tab == 9) loja.ButtonCarretilha = button.gameObject;
		}
		loja.Mostruario = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			loja.Mostruario[i] = Object("Mostruario " + i, null);
			loja.Mostruario[i].SetActive(false);
		}

		// Indexed by kind, in the order of the rows of kinds.
		var lists = new[] { loja.LojaItem, loja.LojaItemLinhas, loja.LojaItemRabiolas, loja.LojaItemPipas, loja.LojaItemOrnamentos, loja.LojaItemCarretilhas };
		for (int n = 0; n < catalogue.GetLength(0); n++)
		{
			int kind = catalogue[n, 0], c = catalogue[n, 1], i = catalogue[n, 2];
			// Id: the item as two digits, then collection, kind and colour flag; row {2, 0, 1,
			// ..., 1} gives "01021", row {3, 1, 0, ..., 0} gives "00130".
			string id = i.ToString("00") + c + kind + catalogue[n, 8];
			// A collection is added when a row names the next index, so the rows of one kind must
			// list their collections in order 0, 1, ...; a row that skipped one would index past
			// the list's end.
			if (lists[kind].Count == c) lists[kind].Add(new ConfiguracaoPipas());
			// Rarity is Raro when the cash price is over 500, so 1000 and 600 are rare and 500
			// common; Promocional holds only with a discount above zero; valor is 2 + kind + item,
			// so kind 3 item 1 gives 6.
			var item = new StoreInventory
			{
				ItemName = new[] { "Modelo " + c + "-" + i, "Model " + c + "-" + i },
				ItemSprite = new Sprite(kinds[kind, 0] + " " + c + "-" + i),
				itemRarity = new Sprite(catalogue[n, 4] > 500 ? "Raro" : "Comum"),
				itemCollection = new Sprite("Colecao " + c),
				ImagemAlternativa = new Sprite("Gratis"),
				itemEvent = new Button.ButtonClickedEvent(),
				isDefault = catalogue[n, 3] == 1,
				Preco_Dinheiro = catalogue[n, 4],
				Preco_Ouro = catalogue[n, 5],
				Promocional = catalogue[n, 6] > 0,
				Desconto = catalogue[n, 6],
				isFree = catalogue[n, 7] == 1,
				valor = 2 + kind + i,
			};
			// id is declared inside the loop body, so each listener captures its own.
			item.itemEvent.AddListener(() => loja.BuyItem(id));
			lists[kind][c].Item.Add(item);
		}
		// Papeis and Pipas have two collections, so they get collection buttons; the other kinds
		// have one, and Linhas passes null because with one collection no button calls it.
		loja.Parent_Papeis = Panels("Papeis", loja.LojaItem.Count, canvas, loja.ReturnPapelCollection);
		loja.Parent_Linhas = Panels("Linhas", loja.LojaItemLinhas.Count, canvas, null);
		loja.Parent_Rabiolas = Panels("Rabiolas", loja.LojaItemRabiolas.Count, canvas, loja.ReturnRabiolaCollection);
		loja.Parent_Pipas = Panels("Pipas", loja.LojaItemPipas.Count, canvas, loja.ReturnPipaCollection);
		loja.Parent_Ornamento = Panels("Ornamentos", loja.LojaItemOrnamentos.Count, canvas, loja.ReturnOrnamentoCollection);
		loja.Parent_Carretilhas = Panels("Carretilhas", loja.LojaItemCarretilhas.Count, canvas, loja.ReturnCarretilhaCollection);
	}

	/// <summary>A panel per collection, each with its first child holding the list; with more than
	/// one, a button per collection shows it.</summary>
	static Transform[] Panels(string name, int count, GameObject canvas, System.Action<int> show)
	{
		var panels = new Transform[count];
		for (int c = 0; c < count; c++)
		{
			panels[c] = Ui(name + " " + c, canvas).transform;
			Ui("Itens", panels[c].gameObject);
			// With a single collection no button is made, so show may then be null.
			if (count > 1)
			{
				// A copy of c, because a for loop's variable is shared by every lambda made in it.
				int each = c;
				ButtonOn("Colecao" + name + " " + c, canvas, () => show(each));
			}
		}
		return panels;
	}

	/// <summary>
	/// A label switched off at once and returned as its GameObject, for callers that show it later.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent, string text)
	{
		GameObject g = Label(name, parent, text).gameObject;
		g.SetActive(false);
		return g;
	}

	/// <summary>Level Inventario: the attributes screen.</summary>
	static void Attributes()
	{
		// The attributes screen's labels start empty; the Atributos component holds them all.
		GameObject canvas = Ui("Canvas", null);
		Atributos a = Object("Atributos", null).AddComponent<Atributos>();
		a.Nome = Label("Nome", canvas, "");
		a.DinheiroText = Label("Dinheiro", canvas, "");
		a.OuroText = Label("Ouro", canvas, "");
		a.AtributoAceleracao = Label("Aceleracao", canvas, "");
		a.AtributoTotal_PESO = Label("PesoTotal", canvas, "");
		a.AtributoPapel_PESO = Label("PesoPapel", canvas, "");
		a.AtributoArmacao_PESO = Label("PesoArmacao", canvas, "");
		a.GrossuraLinhaText = Label("Linha", canvas, "");
		a.TirarRabiola = Ui("TirarRabiola", canvas).AddComponent<Image>();
		ButtonOn("SalvarAtributos", canvas, a.SaveInfo);
	}
}
