/*
 * Tests the shop level in its Loja and Inventario modes: which items are listed, prices and
 * discounts, tabs, previews, cash and gold purchases, the network check for free items, the
 * preview's pose and dragging, and the attributes screen. Listed and Pick identify items by the
 * name of their picture sprite. Listed walks the first child of each panel. Pick clicks the first
 * active button with that picture, inside one engine frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : World
{
	/// <summary>
	/// Every test starts at the shop, opened from Build.
	/// </summary>
	public ShopTests() { Do("play Build", "click AbrirLoja"); }

	static Loja Shop { get { return Find<Loja>("Loja"); } }
	static Inventario Inv { get { return Find<Inventario>("GameManager"); } }

	/// <summary>
	/// currentScene is static, so it is set before Loja is played, and the level then loads in that
	/// mode.
	/// </summary>
	static void Mode(string mode)
	{
		Inventario.currentScene = mode;
		Do("play Loja");
	}

	/// <summary>The pictures of the listed items, by the kind's panels.</summary>
	static List<string> Listed(Transform[] panels)
	{
		var names = new List<string>();
		foreach (Transform panel in panels)
		{
			// The first child of each panel is read as the item list, and each of its children as
			// an item button.
			Transform list = panel.GetChild(0);
			for (int i = 0; i < list.childCount; i++) names.Add(list.GetChild(i).GetComponent<InventoryButton>().Y_Item_image.sprite.name);
		}
		return names;
	}

	static InventoryButton Pick(string picture)
	{
		// Searches the whole scene list, takes the first match, and skips buttons hidden in an
		// inactive panel.
		foreach (GameObject g in Engine.sceneObjects)
		{
			InventoryButton b = g.GetComponent<InventoryButton>();
			if (b != null && g.activeInHierarchy && b.Y_Item_image.sprite.name == picture)
			{
				// The button's listeners run inside Engine.Frame rather than being invoked
				// directly.
				Engine.Frame(b.Y_ButtonEvent.onClick.Invoke);
				return b;
			}
		}
		// A picture that is not listed fails the test with its name.
		throw new System.Exception("Not listed: " + picture);
	}

	[Fact]
	public void TheShopListsWhatIsNotOwnedNorDefaultAndTheInventoryTheRest()
	{
		// Owning _Pape01 moves Papel 0-1 from the shop list to the inventory list. Papel 0-0 is
		// listed only in the inventory.
		PlayerPrefs.SetInt("_Pape01", 1);
		Mode("Loja");
		Assert.Equal(new[] { "Papel 0-2", "Papel 0-3", "Papel 1-0" }, Listed(Shop.Parent_Papeis));
		Assert.Equal(new[] { "Pipa 0-1", "Pipa 1-0", "Pipa 1-1" }, Listed(Shop.Parent_Pipas));
		Assert.Equal(new[] { "Ornamento 0-1", "Ornamento 0-2" }, Listed(Shop.Parent_Ornamento));
		Mode("Inventario");
		Assert.Equal(new[] { "Papel 0-0", "Papel 0-1" }, Listed(Shop.Parent_Papeis));
		Assert.Equal(new[] { "Rabiola 0-0" }, Listed(Shop.Parent_Rabiolas));
	}

	[Fact]
	public void PromotionsShowTheirDiscountAndFreeItemsTheBadgeAndZeroPrices()
	{
		PlayerPrefs.SetInt("_Pape03", 1);
		Mode("Loja");
		InventoryButton promo = Pick("Papel 0-1");
		Assert.True(promo.Desconto.activeSelf);
		// A 15% discount shows as "-15%", and this item's prices read 85 and 9.
		Assert.Equal("-15%", promo.DescontoText.text);
		Assert.Equal("85", Find<Text>("PrecoDinheiro").text);
		Assert.Equal("9", Find<Text>("PrecoOuro").text);
		// Item 1 of the first ornament collection is free: its badge is the free image with no
		// text, its two prices sum to zero, and it is shown as "Free".
		StoreInventory free = Shop.LojaItemOrnamentos[0].Item[1];
		InventoryButton badge = Pick("Ornamento 0-1");
		Assert.Same(Shop.isFreeImage, badge.Desconto.GetComponent<Image>().sprite);
		Assert.False(badge.DescontoText.gameObject.activeSelf);
		Assert.Equal(0, free.Preco_Dinheiro + free.Preco_Ouro);
		Assert.Equal("Free", Find<Text>("PrecoDinheiro").text);
		// An item with no promotion hides the badge.
		Assert.False(Pick("Papel 1-0").Desconto.activeSelf);
	}

	[Fact]
	public void ATabLeavesOnlyItsPanelAndInTheShopOpensItsExtraPanel()
	{
		// Maps each tab to the extra panel it opens in the shop. For example, tab 3 leaves panels
		// 3 and 15 active out of the 27.
		var extras = new Dictionary<int, int> { { 0, 14 }, { 3, 15 }, { 7, 18 }, { 9, 26 }, { 24, 23 } };
		foreach (var tab in extras)
		{
			Shop.ReturnOtherCollection(tab.Key);
			for (int i = 0; i < 27; i++) Assert.Equal(i == tab.Key || i == tab.Value, Shop.Parent_Outros[i].gameObject.activeSelf);
		}
		// A tab not in the map leaves only its own panel active.
		Do("click Aba 2");
		for (int i = 0; i < 27; i++) Assert.Equal(i == 2, Shop.Parent_Outros[i].gameObject.activeSelf);
		Do("click Aba 24");
		Assert.True(Object("Mostruario 3").activeSelf);
		Do("click ColecaoPapeis 1");
		Assert.True(Object("Papeis 1").activeSelf);
		Assert.False(Object("Papeis 0").activeSelf);
	}

	[Fact]
	public void APreviewDressesTheKiteShowsTheNameAndPricesAndSetsItsUpgradeSlot()
	{
		// With IdiomaID 1, the item names are expected to read as below.
		Find<UiManager>("UiManager").IdiomaID = 1;
		Pick("Papel 1-0");
		// Previewing a paper dresses both the garage kite's material and the shop kite's material.
		Assert.Same(Inv.ColecoesPapeis[1].Colecoes[0], Inv.main_Material.mainTexture);
		Assert.Same(Inv.ColecoesPapeis[1].Colecoes[0], Shop.StoreKiteMaterial.mainTexture);
		Assert.Equal("Paper Model 1-0", Find<Text>("NomeItem").text);
		Assert.Equal("300", Find<Text>("PrecoDinheiro").text);
		// This paper sets upgrade slot 1 to 2, shown in Valor 1, with Valor 4 reading "1".
		Assert.Equal(2, Shop.upgradeAcess.value1);
		Assert.Equal("2", Find<Text>("Valor 1").text);
		Assert.Equal("1", Find<Text>("Valor 4").text);
		Pick("Pipa 1-1");
		Assert.True(Inv.ColecoesPipas[1].Colecoes[1].activeSelf);
		Assert.False(Inv.ColecoesPipas[0].Colecoes[0].activeSelf);
		Assert.Equal(6, Shop.upgradeAcess.value4);
		// Previewing a tail sets decal Sprite 1, and IsChangeColor is expected to be 0.
		Pick("Rabiola 0-2");
		Assert.Same(Inv.ColecoesRabiola[0].Colecoes[2], Find<SpriteRenderer>("Sprite 1").sprite);
		Assert.Equal(0, Inv.IsChangeColor);
		Pick("Carretilha 0-2");
		Assert.True(Object("Carretilha 0-2").activeSelf);
		Assert.Equal("Reel Model 0-2", Find<Text>("NomeItem").text);
	}

	[Fact]
	public void ACashPurchaseChargesMarksItOwnedAndMovesItToTheInventory()
	{
		Pick("Pipa 1-0");
		Do("click Comprar", "click PagarDinheiro");
		// The seeded 3000 minus the price of 640 leaves 2360, and _Pipa10 marks the kite as owned.
		Assert.Equal(3000 - 640, PlayerPrefs.GetInt("dinheiro_DINHEIRO"));
		Assert.Equal(1, PlayerPrefs.GetInt("_Pipa10"));
		Assert.DoesNotContain("Pipa 1-0", Listed(Shop.Parent_Pipas));
		// After the purchase the shop list no longer has the kite, and the inventory list does.
		Mode("Inventario");
		Assert.Contains("Pipa 1-0", Listed(Shop.Parent_Pipas));
	}

	[Fact]
	public void AGoldPurchaseChargesGoldAndMarksItOwned()
	{
		PlayerPrefs.SetInt("dinheiro_OURO", 20);
		Mode("Loja");
		Pick("Carretilha 0-1");
		Do("click Comprar", "click PagarOuro");
		// 20 gold minus the price of 4 leaves 16, and the cash is untouched.
		Assert.Equal(16, PlayerPrefs.GetInt("dinheiro_OURO"));
		Assert.Equal(3000, PlayerPrefs.GetInt("dinheiro_DINHEIRO"));
		Assert.Equal(1, PlayerPrefs.GetInt("_Carr01"));
		Assert.DoesNotContain("Carretilha 0-1", Listed(Shop.Parent_Carretilhas));
	}

	[Fact]
	public void TooLittleMoneyChargesNothingAndTheNextPreviewBuysNothing()
	{
		PlayerPrefs.SetInt("dinheiro_DINHEIRO", 100);
		Mode("Loja");
		Pick("Papel 0-3");
		// With 100 cash, the purchase shows DinheiroInsuficiente and no confirmation.
		Do("click Comprar", "click PagarDinheiro");
		Assert.True(Object("DinheiroInsuficiente").activeSelf);
		Assert.False(Object("Confirmacao").activeSelf);
		// A preview after the refusal must not buy anything either, so both keys stay 0.
		Pick("Papel 0-1");
		Assert.Equal(100, PlayerPrefs.GetInt("dinheiro_DINHEIRO"));
		Assert.Equal(0, PlayerPrefs.GetInt("_Pape03") + PlayerPrefs.GetInt("_Pape01"));
	}

	[Theory]
	[InlineData("Papel 0-2", "PagarDinheiro", "_Pape02")]
	[InlineData("Papel 0-2", "PagarOuro", "_Pape02")]
	[InlineData("Ornamento 0-1", "PagarDinheiro", "_Orna01")]
	[InlineData("Ornamento 0-1", "PagarOuro", "_Orna01")]
	public void AFreeItemWithNoNetworkShowsTheConnectionScreenAndSavesNothing(string item, string pay, string key)
	{
		PlayerPrefs.SetInt("dinheiro_OURO", 20);
		// Loja is played again after the network goes off.
		Do("network off", "play Loja");
		Pick(item);
		Do("click Comprar", "click " + pay);
		Assert.True(Object("TelaDeConexao").activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt(key));
		// A later preview buys nothing, the gold stays at 20, and the level stays Loja.
		Pick("Papel 1-0");
		Assert.Equal(0, PlayerPrefs.GetInt("_Pape10"));
		Assert.Equal(20, PlayerPrefs.GetInt("dinheiro_OURO"));
		Assert.Equal("Loja", Application.loadedLevelName);
	}

	[Fact]
	public void KeyUOutsideTheEditorKeepsTheSavedKeys()
	{
		// Outside the editor, key U leaves the saved keys as they were, including isFirstTime 1.
		Do("key U");
		Assert.Equal(3000, PlayerPrefs.GetInt("dinheiro_DINHEIRO"));
		Assert.Equal(1, PlayerPrefs.GetInt("isFirstTime"));
	}

	[Fact]
	public void TheShopPosesThePreviewThatDraggingTurnsAndTheInventoryShowsTheUpgrades()
	{
		Transform preview = Shop.PipaLoja.transform;
		// The shop poses the preview at a fixed position with scale 1.2, and the scene animator
		// and the line renderer are off.
		Assert.Equal(new Vector3(-5.28f, 2.5f, 18.54f), preview.position);
		Assert.Equal(new Vector3(1.2f, 1.2f, 1.2f), preview.localScale);
		Assert.False(Find<Animator>("Cena").enabled);
		Assert.False(Inv.lineRenderer.enabled);
		// Press at x 100, drag to 150, release, then move to 300. Only the 50 pixels dragged while
		// pressed turn the preview, adding -50 degrees of yaw to the pose (30, 0, 356).
		Do("mouse 100 100", "press", "mouse 150 100", "release", "mouse 300 100");
		Assert.Equal(Quaternion.Euler(0, -50, 0) * Quaternion.Euler(30, 0, 356) * Vector3.forward, preview.rotation * Vector3.forward);
		Mode("Inventario");
		// In inventory mode, the upgrade screen and the inventory HUD show and the prices are
		// hidden.
		Assert.True(Shop.upgradeScreen.activeSelf);
		Assert.False(Object("PrecoDinheiro").activeSelf);
		Assert.True(Object("HUDInventario").activeSelf);
		Assert.False(Object("HUDLoja").activeSelf);
	}

	[Fact]
	public void TheAttributesScreenShowsTheSavedValuesAndSavesThem()
	{
		PlayerPrefs.SetInt("dinheiro_OURO", 7);
		PlayerPrefs.SetFloat("PesoPapel", 3.2f);
		PlayerPrefs.SetFloat("PesoArmacao", 2);
		PlayerPrefs.SetFloat("PesoRabiola", 0.4f);
		// Key T adds 50000 to the seeded 3000, and one frame lets the attributes screen fill in.
		Do("play Build", "key T", "click AbrirAtributos", "wait 0.02");
		Assert.Equal("53000", Find<Text>("Dinheiro").text);
		Assert.Equal("7", Find<Text>("Ouro").text);
		// PesoTotal is the sum of the three weights, 5.6, shown with float ToString and saved by
		// SalvarAtributos.
		Assert.Equal((3.2f + 2 + 0.4f).ToString(), Find<Text>("PesoTotal").text);
		Do("click SalvarAtributos");
		Assert.Equal(3.2f + 2 + 0.4f, PlayerPrefs.GetFloat("PesoTotal"));
	}
}
