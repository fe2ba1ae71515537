/*
 * Tests the garage scene, Build, and its GameManager inventory: the first-run seed, saved choices
 * reloaded, the ornament toggles, the tail colour button, saving, the shop buttons and the money
 * key. Reloading with "play Build" shows what a later load reads back from PlayerPrefs. Inv looks
 * the inventory up again on every use, so after a reload it returns whatever the scene list then
 * holds.
 */
using UnityEngine;
using Xunit;

public class GarageTests : World
{
	public GarageTests() { Do("play Build"); }

	static Inventario Inv { get { return Find<Inventario>("GameManager"); } }

	[Fact]
	public void TheFirstRunSeedsMoneyAndPaperAndASecondLoadKeepsWhatWasSaved()
	{
		Assert.Equal(3000, Inv.dinheiro_DINHEIRO);
		Assert.Equal(3000, PlayerPrefs.GetInt("dinheiro_DINHEIRO"));
		// With nothing saved, the paper defaults to texture 4 of collection 4.
		Assert.Same(Inv.ColecoesPapeis[4].Colecoes[4], Inv.main_Material.mainTexture);
		// Saving colecaoId 1 before reloading picks texture 1 of the same collection, while the
		// money stays at the seeded 3000.
		PlayerPrefs.SetInt("colecaoId", 1);
		Do("play Build");
		Assert.Equal(3000, Inv.dinheiro_DINHEIRO);
		Assert.Same(Inv.ColecoesPapeis[4].Colecoes[1], Inv.main_Material.mainTexture);
	}

	[Fact]
	public void SavedChoicesComeBackAtTheNextLoad()
	{
		PlayerPrefs.SetInt("colecaoPipaIndex", 1);
		PlayerPrefs.SetInt("colecaoPipaId", 1);
		PlayerPrefs.SetInt("colecaoIndex", 2);
		PlayerPrefs.SetInt("colecaoId", 3);
		// lineColor 0.5 is expected to sample the Arco_Iris gradient as (0, 1, 0.5), and both the
		// line renderer and the line material take that colour.
		PlayerPrefs.SetFloat("lineColor", 0.5f);
		PlayerPrefs.SetInt("colecaoRabiolaId", 2);
		// With IsChangeColor 0 and currentColor1 0.2, decal Sprite 1 is expected to turn (1, 1, 0)
		// while Sprite 2 stays white.
		PlayerPrefs.SetInt("IsChangeColor", 0);
		PlayerPrefs.SetFloat("currentColor1", 0.2f);
		Do("play Build");
		Inventario inv = Inv;
		GameObject kite = inv.ColecoesPipas[1].Colecoes[1];
		// Only the kite at collection 1, index 1 is active.
		foreach (GameObject each in inv.PipasGameObject) Assert.Equal(each == kite, each.activeSelf);
		// The bridle points follow that kite's own anchor children.
		Assert.Equal(kite.transform.FindChild("Local Cabresto Direito").position, inv.CabrestroDireito.position);
		Assert.Equal(kite.transform.FindChild("Local Cabresto Baixo").position, inv.CabrestroBaixo.position);
		Assert.Same(inv.ColecoesPapeis[2].Colecoes[3], inv.main_Material.mainTexture);
		Color cyan = inv.Arco_Iris.Evaluate(0.5f);
		Assert.Equal(new Color(0, 1, 0.5f), cyan);
		Assert.Equal(cyan, inv.lineRenderer.startColor);
		Assert.Equal(cyan, inv.main_Material_Linha.color);
		// The line's second point sits at LocalLinha.
		Assert.Equal(inv.LocalLinha.position, inv.lineRenderer.positions[1]);
		// colecaoRabiolaId 2 gives every tail sprite texture 2 of tail collection 0.
		Assert.All(inv.RabiolaLocal, s => Assert.Same(inv.ColecoesRabiola[0].Colecoes[2], s.sprite));
		Assert.Equal(new Color(1, 1, 0), Find<SpriteRenderer>("Sprite 1").color);
		Assert.Equal(Color.white, Find<SpriteRenderer>("Sprite 2").color);
	}

	[Fact]
	public void TheOrnamentIsShownAndHiddenAndEachIsSaved()
	{
		Do("click OrnamentoOn");
		Assert.True(Inv.OrnamentoLocal.gameObject.activeSelf);
		Assert.Equal("Active", PlayerPrefs.GetString("isShowOrnamento"));
		// Reloading keeps the ornament shown, because OrnamentoOn saved "Active".
		Do("play Build");
		Assert.True(Inv.OrnamentoLocal.gameObject.activeSelf);
		Do("click OrnamentoOff");
		Assert.False(Inv.OrnamentoLocal.gameObject.activeSelf);
		Assert.Equal("DeActive", PlayerPrefs.GetString("isShowOrnamento"));
	}

	[Fact]
	public void TheTopOrnamentToggleFlipsAndSaveInfoKeepsItForTheNextLoad()
	{
		// Ornamentos has three children.
		Assert.Equal(3, Object("Ornamentos").transform.childCount);
		Do("click TrocarOrnamentoSuperior");
		Assert.True(Object("OrnamentoSuperior").activeSelf);
		Do("play Build");
		// A toggle that is not saved is lost on reload. After SalvarOrnamento it comes back.
		Assert.False(Object("OrnamentoSuperior").activeSelf);
		Do("click TrocarOrnamentoSuperior", "click SalvarOrnamento", "play Build");
		Assert.True(Object("OrnamentoSuperior").activeSelf);
		Do("click TrocarOrnamentoSuperior");
		Assert.False(Object("OrnamentoSuperior").activeSelf);
	}

	[Fact]
	public void TheTailColourButtonShowsTheColourSlidersOrSaysTheTailCannotChange()
	{
		Do("click CorRabiola");
		Assert.True(Object("CorPrimaria").activeSelf);
		Assert.False(Object("ColorIsNotOk").activeSelf);
		// With IsChangeColor 0, the tail colour button shows the refusal instead of the colour
		// sliders.
		PlayerPrefs.SetInt("IsChangeColor", 0);
		Do("play Build", "click CorRabiola");
		Assert.True(Object("ColorIsNotOk").activeSelf);
		Assert.False(Object("CorPrimaria").activeSelf);
	}

	[Fact]
	public void SaveWritesTheChoicesAndMoneyButNotInTheShop()
	{
		Inv.colecaoPipaId = 1;
		Inv.dinheiro_OURO = 7;
		Do("click Salvar");
		Assert.Equal(1, PlayerPrefs.GetInt("colecaoPipaId"));
		Assert.Equal(7, PlayerPrefs.GetInt("dinheiro_OURO"));
		// In the shop scene, Salvar leaves the saved money alone: 7 stays, although the inventory
		// now holds 9.
		Inventario.currentScene = "Loja";
		Inv.dinheiro_OURO = 9;
		Do("click Salvar");
		Assert.Equal(7, PlayerPrefs.GetInt("dinheiro_OURO"));
	}

	[Fact]
	public void TheShopAndInventoryButtonsLoadTheShopLevelInTheirMode()
	{
		Do("click AbrirInventario");
		Assert.Equal("Inventario", Inventario.currentScene);
		Assert.Equal("Loja", Application.loadedLevelName);
		Do("play Build", "click AbrirLoja");
		Assert.Equal("Loja", Inventario.currentScene);
		Assert.Equal("Loja", Application.loadedLevelName);
	}

	[Fact]
	public void KeyTAddsFiftyThousandAndSavesIt()
	{
		Do("key T");
		// The seeded 3000 plus 50000.
		Assert.Equal(53000, Inv.dinheiro_DINHEIRO);
		Assert.Equal(53000, PlayerPrefs.GetInt("dinheiro_DINHEIRO"));
	}

	[Fact]
	public void InEditModeADecalAddedAtRunTimeJoinsTheTail()
	{
		Inventario inv = Inv;
		// Edit mode is on, so the decal created below is picked up on the next frame.
		inv.isEditMode = true;
		inv.IsChangeColor = 0;
		inv.currentColor1 = 0.4f;
		var decal = new GameObject("Sprite 1");
		decal.tag = "RabiolaDecal";
		SpriteRenderer sprite = decal.AddComponent<SpriteRenderer>();
		Do("wait 0.02");
		inv.colecaoRabiolaId = 3;
		inv.MakeKite("Rabiola");
		// After MakeKite("Rabiola"), RabiolaLocal holds three entries. The new decal gets texture
		// 3, and for currentColor1 0.4 the colour (0, 1, 0).
		Assert.Equal(3, inv.RabiolaLocal.Length);
		Assert.Same(inv.ColecoesRabiola[0].Colecoes[3], sprite.sprite);
		Assert.Equal(new Color(0, 1, 0), sprite.color);
	}
}
