/*
 * Walks from Build into the festival selection and checks what each choice writes to PlayerPrefs
 * and which scene loads. A chosen festival passes through Selecao and then Transicao before
 * Festival, timed in 0.02 s frames. A paid festival checks the gold balance first. The orientation
 * and scenario choices are checked at the next scene load.
 */
using UnityEngine;
using Xunit;

public class FestivalTests : World
{
	public FestivalTests() { Do("play Build", "click AbrirSelecao"); }

	[Theory]
	[InlineData("VipSim", "FestivalNormal", "Modo VIP")]
	[InlineData("VipNao", "FestivalNormal", "Modo Normal")]
	[InlineData("VipNao", "ColetarMoedas", "Modo Moedas")]
	public void AFestivalWritesItsKeysAndGoesThroughTheTransitionToItsMode(string vip, string mode, string shown)
	{
		// The VIP button is clicked first so that the mode button starts the festival with that
		// choice.
		Do("click " + vip, "click " + mode);
		Assert.True(Object("UpScreen").activeSelf);
		Assert.Equal(323, PlayerPrefs.GetInt("GameID"));
		Assert.Equal(9999, PlayerPrefs.GetInt("Objetivo"));
		Assert.Equal(99999, PlayerPrefs.GetInt("Tempo"));
		Assert.Equal(1, PlayerPrefs.GetInt("QuantidadeDePipas"));
		Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
		// Selecao stays loaded up to 1.18 s, Transicao appears one frame later, and Festival one
		// frame after that.
		Do("wait 1.18");
		Assert.Equal("Selecao", Application.loadedLevelName);
		Do("wait 0.02");
		Assert.Equal("Transicao", Application.loadedLevelName);
		Do("wait 0.02");
		Assert.Equal("Festival", Application.loadedLevelName);
		// Only the marker of the chosen mode is active.
		foreach (string each in new[] { "Modo Normal", "Modo VIP", "Modo Moedas" }) Assert.Equal(each == shown, Object(each).activeSelf);
	}

	[Fact]
	public void APaidFestivalTakesItsPriceInGoldOrShowsThereIsTooLittle()
	{
		PlayerPrefs.SetInt("dinheiro_OURO", 4);
		// With 4 gold, the paid festival shows SemDinheiro, starts nothing and leaves the balance
		// alone.
		Do("play Selecao", "click FestivalPago");
		Assert.True(Object("SemDinheiro").activeSelf);
		Assert.False(Object("UpScreen").activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("dinheiro_OURO"));
		PlayerPrefs.SetInt("dinheiro_OURO", 7);
		Do("play Selecao", "click FestivalPago");
		// With 7 gold, 5 is taken, leaving 2.
		Assert.Equal(2, PlayerPrefs.GetInt("dinheiro_OURO"));
		Assert.True(Object("UpScreen").activeSelf);
		Do("wait 1.3");
		Assert.Equal("Festival", Application.loadedLevelName);
	}

	[Fact]
	public void TheChosenOrientationIsSetWhenTheNextSceneLoads()
	{
		Do("click Paisagem", "click Voltar");
		// The chosen orientation takes effect when Voltar loads Build.
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.Equal("Build", Application.loadedLevelName);
		Do("click AbrirSelecao", "click Retrato", "click Voltar");
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		Do("click AbrirSelecao", "click MenuInicial");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TheChosenScenarioDressesTheFestivalsScenario()
	{
		Do("click Cenario 1");
		Assert.Equal("Cenario 1", Find<CelecaoCenario>("CelecaoCenario").materialCenario.mainTexture.name);
		Do("click FestivalNormal", "wait 1.3");
		Assert.Equal("Cenario 1", Find<Renderer>("Cenario").sharedMaterial.mainTexture.name);
	}
}
