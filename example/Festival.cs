// The festival: level Selecao (the choice), Transicao and level Festival.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>The scenario's material, an asset that Selecao dresses and the festival shows.</summary>
	static readonly Material cenario = new Material("Cenario");

	static void Selecao()
	{
		GameObject canvas = Ui("Canvas", null);
		Inventario inv = new GameObject("GameManager").AddComponent<Inventario>();
		inv.UiManagerAcess = Object("UiManager", null).AddComponent<UiManager>();
		inv.UiManagerAcess.FirstColor = Ui("CorPrimaria", canvas).AddComponent<Slider>();
		inv.UiManagerAcess.SecondColor = Ui("CorSecundaria", canvas).AddComponent<Slider>();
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
		other.TipoDeJogo = new[] { Hidden("Modo Normal", canvas, "Festival"), Hidden("Modo VIP", canvas, "Festival VIP"), Hidden("Modo Moedas", canvas, "Colete as moedas") };
		return other;
	}

	static void Transition()
	{
		new GameObject("Transicao").AddComponent<Transicao>();
		Label("Carregando", Ui("Canvas", null), "Carregando...");
	}

	static void Festival()
	{
		GameObject canvas = Ui("Canvas", null);
		Inventario inv = Kite(canvas);
		Navigation(inv, canvas);
		Object("Cenario", null).AddComponent<Renderer>().sharedMaterial = cenario;
	}
}
