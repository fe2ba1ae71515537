// The festival: level Selecao (the choice), Transicao and level Festival.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>The scenario's material, an asset that Selecao dresses and the festival shows.</summary>
	static readonly Material cenario = new Material("Cenario");

	/// <summary>
	/// Builds the choice screen on an Inventario made here rather than by Kite, so it holds no
	/// kites, only the UiManager with its two sliders; every button lambda captures either the
	/// OtherConfiguration from Navigation or the scenario picker and passes it a fixed string or
	/// number.
	/// </summary>
	static void Selecao()
	{
		GameObject canvas = Ui("Canvas", null);
		Inventario inv = new GameObject("GameManager").AddComponent<Inventario>();
		inv.UiManagerAcess = Object("UiManager", null).AddComponent<UiManager>();
		inv.UiManagerAcess.FirstColor = Ui("CorPrimaria", canvas).AddComponent<Slider>();
		inv.UiManagerAcess.SecondColor = Ui("CorSecundaria", canvas).AddComponent<Slider>();
		// Navigation creates the OtherConfiguration with its three mode objects; the two hidden
		// messages are attached to the returned object afterwards, still before any button can be
		// clicked.
		OtherConfiguration other = Navigation(inv, canvas);
		other.ScreenSemDinheiro = Hidden("SemDinheiro", canvas, "Ouro insuficiente");
		other.UpScreen = Hidden("UpScreen", canvas, "Preparando o festival...");
		ButtonOn("VipSim", canvas, () => other.isVip("yes"));
		ButtonOn("VipNao", canvas, () => other.isVip("no"));
		ButtonOn("FestivalNormal", canvas, () => other.StartFestival("FestivalNormal"));
		ButtonOn("ColetarMoedas", canvas, () => other.StartFestival("ColetarMoedas"));
		ButtonOn("FestivalPago", canvas, () => other.StartPayableFestival(5));
		ButtonOn("Paisagem", canvas, () => other.SceneDimension("Landscape"));
		ButtonOn("Retrato", canvas, () => other.SceneDimension("Portrait"));
		ButtonOn("Voltar", canvas, () => other.nextScene("Build"));
		ButtonOn("MenuInicial", canvas, () => other.LoadScene("Menu"));
		CelecaoCenario escolha = Object("CelecaoCenario", null).AddComponent<CelecaoCenario>();
		escolha.materialCenario = cenario;
		escolha.cenarios = new[] { new Texture("Cenario 0"), new Texture("Cenario 1"), new Texture("Cenario 2") };
		for (int i = 0; i < 3; i++)
		{
			// A copy per pass: a for loop keeps one i for all passes, so lambdas capturing i would
			// all see 3 once the loop ends, while each lambda here keeps its own index.
			int each = i;
			ButtonOn("Cenario " + i, canvas, () => escolha.ReturnCenario(each));
		}
	}

	/// <summary>OtherConfiguration with the three objects of the festival's modes (normal, VIP,
	/// coins), hidden until its Start turns one on.</summary>
	static OtherConfiguration Navigation(Inventario inv, GameObject canvas)
	{
		OtherConfiguration other = Object("OtherConfiguration", null).AddComponent<OtherConfiguration>();
		other.inventoryAcess = inv;
		// The order gives the index: 0 normal, 1 VIP, 2 coins, all three hidden labels.
		other.TipoDeJogo = new[] { Hidden("Modo Normal", canvas, "Festival"), Hidden("Modo VIP", canvas, "Festival VIP"), Hidden("Modo Moedas", canvas, "Colete as moedas") };
		return other;
	}

	static void Transition()
	{
		new GameObject("Transicao").AddComponent<Transicao>();
		Label("Carregando", Ui("Canvas", null), "Carregando...");
	}

	/// <summary>
	/// Builds the festival on the full Kite set; Navigation's return value is dropped, and only its
	/// objects and links remain. The scenario renderer gets the static cenario Material, the same
	/// instance that Selecao gave to CelecaoCenario.
	/// </summary>
	static void Festival()
	{
		GameObject canvas = Ui("Canvas", null);
		Inventario inv = Kite(canvas);
		Navigation(inv, canvas);
		Object("Cenario", null).AddComponent<Renderer>().sharedMaterial = cenario;

		EnemyDefault enemy = Object("Inimigo", null).AddComponent<EnemyDefault>();
		var paper = new Material("Papel Inimigo");
		enemy.Pipas = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			enemy.Pipas[i] = Object("Inimigo Pipa " + i, enemy.gameObject);
			enemy.Pipas[i].AddComponent<Renderer>().sharedMaterial = paper;
			enemy.Pipas[i].SetActive(false);
		}
		enemy.Rabiola = Object("Rabiola Inimigo", enemy.gameObject).transform;

		// The AI kite's Rigidbody has gravity off; its three points lie in the plane z = 50, with
		// the middle at the origin, the low point 100 below and the right point 50 to the right,
		// and it starts at (20, 30, 50).
		newPipaAI ai = Object("Pipa AI", null).AddComponent<newPipaAI>();
		ai.rb = ai.gameObject.AddComponent<Rigidbody>();
		ai.rb.useGravity = false;
		ai.PontoMeio = At("PontoMeio", 0, 0, 50);
		ai.PontoBaixo = At("PontoBaixo", 0, -100, 50);
		ai.PontoDireito = At("PontoDireito", 50, 0, 50);
		ai.transform.position = new Vector3(20, 30, 50);

		// Twelve named points in two rows: Local i at (10i, 0, 10) and Local iA at (10i, 0, 20),
		// so Local 3 is at (30, 0, 10) and Local 3A at (30, 0, 20).
		for (int i = 1; i <= 6; i++)
		{
			At("Local " + i, 10 * i, 0, 10);
			At("Local " + i + "A", 10 * i, 0, 20);
		}
		New3DAI walker = Object("Inimigo 3D", null).AddComponent<New3DAI>();
		walker.origem = At("Origem", 0, 0, -30);
		walker._animator = walker.gameObject.AddComponent<Animator>();
		walker.Alvo = new System.Collections.Generic.List<Transform> { null, null, null, null, null, null };

		Object("Corte", Object("Pipa Cortada", null)).AddComponent<DeathEnemy3D>();
		GameObject queda = Object("Queda", Object("Pipa Caindo", null));
		queda.AddComponent<DownEnemy3D>();
		queda.AddComponent<Rigidbody>().useGravity = false;
		Object("Seta", queda);

		At("Item Caindo", 0, -60, 0).gameObject.AddComponent<MoveDown>();
		Moeda moedas = Object("Moedas", null).AddComponent<Moeda>();
		// The coin template sits under an inactive holder, so it is inactive in the hierarchy
		// although its own active flag stays true.
		GameObject prefabs = Object("Prefabs", null);
		prefabs.SetActive(false);
		moedas.coin = Object("Moeda", prefabs);
		// Bounds as min/max pairs per axis: x from -10 to 10, y from -5 to 5, z from 0 to 2.
		moedas.minX = -10; moedas.maxX = 10; moedas.minY = -5; moedas.maxY = 5; moedas.minZ = 0; moedas.maxZ = 2;

		LayourManagent layers = Object("Camadas", null).AddComponent<LayourManagent>();
		// The bridle, the line and every kite from Kite: 2 + 4 = 6 transforms in ShowLayer.
		var shown = new System.Collections.Generic.List<Transform> { inv.CabrestoGeral.transform, inv.lineRenderer.transform };
		foreach (GameObject kite in inv.PipasGameObject) shown.Add(kite.transform);
		layers.ShowLayer = shown.ToArray();
		ButtonOn("CamadaFrente", canvas, () => layers.isLayer(true));
		ButtonOn("CamadaNormal", canvas, () => layers.isLayer(false));
		EndAnim end = Object("Animacao", null).AddComponent<EndAnim>();
		end._animator = end.gameObject.AddComponent<Animator>();
	}

	static Transform At(string name, float x, float y, float z)
	{
		Transform t = Object(name, null).transform;
		t.position = new Vector3(x, y, z);
		return t;
	}
}
