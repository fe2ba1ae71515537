/*
 * Checks the first menu, where the World constructor starts the host: sign-in and its achievement,
 * the New Game and Continue paths, and what each path writes to PlayerPrefs. Engine.log and
 * Engine.achievements show what sign-in did.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FirstMenuTests : World
{
	[Fact]
	public void SignInUnlocksTheFirstAchievement()
	{
		// The constructor's start has already signed in and set the first achievement to 100.
		Assert.Equal(100, Engine.achievements[GoogleScript.achievement_1]);
		Assert.DoesNotContain("Login failed for some reason", Engine.log);
	}

	[Fact]
	public void WithNoAccountTheLoginFailsAndNothingIsUnlocked()
	{
		// Clears what the constructor's start unlocked, so the empty check sees only this start,
		// which has no account.
		Engine.achievements.Clear();
		Do("account none", "play Menu");
		Assert.Contains("Login failed for some reason", Engine.log);
		Assert.Empty(Engine.achievements);
	}

	[Fact]
	public void ANameSavedByAnEarlierStartMakesContinueInteractable()
	{
		Assert.False(Find<Button>("Continuar").interactable);
		Do("click NovoJogo", "type Nome Ana", "click Comecar");
		// Restarts the host on the same prefs file, so this start reads the name saved by the one
		// before.
		Host.Start(prefs);
		Assert.True(Find<Button>("Continuar").interactable);
	}

	[Fact]
	public void NewGameWipesTheSavedKeysWritesTheStarterKitAndSwapsThePanels()
	{
		PlayerPrefs.SetInt("dinheiro_DINHEIRO", 90000);
		Do("click NovoJogo");
		// New Game resets the earlier key to 0 and writes the starter values.
		Assert.Equal(0, PlayerPrefs.GetInt("dinheiro_DINHEIRO"));
		Assert.Equal(2500, PlayerPrefs.GetInt("Dinheiro"));
		Assert.Equal(3.2f, PlayerPrefs.GetFloat("PesoPapel"));
		Assert.False(Object("MenusIniciais").activeSelf);
		Assert.True(Object("Ativar").activeSelf);
	}

	[Fact]
	public void StartSavesTheTypedNameAndLoadsBuildAfterThatFrame()
	{
		Do("click NovoJogo", "type Nome Ana", "click Comecar");
		Assert.Equal("Ana", PlayerPrefs.GetString("PlayerName"));
		Assert.Equal("Build", Application.loadedLevelName);
	}

	[Fact]
	public void ContinueWritesTheStarterUnlocksAndTheLoadingScreenGoesOnToBuildAfterHalfASecond()
	{
		PlayerPrefs.SetString("PlayerName", "Ana");
		Do("play Menu", "click Continuar");
		Assert.Equal(1, PlayerPrefs.GetInt("Pipa13"));
		Assert.Equal("Loading", Application.loadedLevelName);
		// The loading screen holds until 0.5 s: it is still Loading at 0.48 s and becomes Build
		// one frame later.
		Do("wait 0.48");
		Assert.Equal("Loading", Application.loadedLevelName);
		Do("wait 0.02");
		Assert.Equal("Build", Application.loadedLevelName);
	}
}
