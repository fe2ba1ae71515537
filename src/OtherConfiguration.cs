/*
 * Handles menu actions that set the static GameMode and isVIP strings, charge gold for a festival,
 * and load scenes. On Start it enables one of the TipoDeJogo panels based on those statics.
 * StartFestival stores the mode and writes fixed level settings to PlayerPrefs. After a 1.2-second
 * coroutine it loads the Transicao scene, using the orientation last set by SceneDimension.
 */
using UnityEngine;
using System.Collections;

public class OtherConfiguration : MonoBehaviour {
	public GameObject ScreenSemDinheiro;
	public Inventario inventoryAcess;
	public string screenDimension;
	public static string GameMode;
	public static string isVIP;
	[Header("Configuração do Festival")]
	public GameObject UpScreen;
	public GameObject[] TipoDeJogo;
	// Use this for initialization
	void Start () {
	
		if (GameMode == "FestivalNormal" && isVIP == "no") {
			TipoDeJogo[0].SetActive(true);
		}
		if (GameMode == "FestivalNormal" && isVIP == "yes") {
			TipoDeJogo[1].SetActive(true);
		}
		if (GameMode == "ColetarMoedas") {
			TipoDeJogo[2].SetActive(true);
		}

	}
	
	public void SceneDimension(string dimension){
		screenDimension = dimension;
	}
	
	public void nextScene(string sceneParameters)
	{
		// Any other screenDimension value leaves the current orientation unchanged.
		if (screenDimension == "Landscape") {
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}else if (screenDimension == "Portrait") {
			Screen.orientation = ScreenOrientation.Portrait;
		}
		Application.LoadLevel(sceneParameters);
	}
	
	public void LoadScene(string sceneName)
	{
		Application.LoadLevel(sceneName);
		
		
	}
	public void StartPayableFestival(int value){
		// The balance may reach exactly zero: with 5 gold and a cost of 5, the festival starts and
		// 0 is saved.
		if (inventoryAcess.dinheiro_OURO>=value) {
			inventoryAcess.dinheiro_OURO -= value;
			PlayerPrefs.SetInt("dinheiro_OURO", inventoryAcess.dinheiro_OURO);
			GameMode = "FestivalNormal";
			StartFestival("FestivalNormal");
		} else {
			ScreenSemDinheiro.SetActive(true);
		}
	}
	public void isVip(string Arg)
	{
		isVIP = Arg;
	}
	public void StartFestival(string Arg){
		GameMode = Arg;
		Transicao.action = "Ir";
		UpScreen.SetActive (true);
		StartCoroutine ("goFestival");
		inGameManager.StartGame = false;


		

		PlayerPrefs.SetInt ("GameID", 323);
		PlayerPrefs.SetInt ("Objetivo", 9999);
		PlayerPrefs.SetInt ("Tempo", 99999);
		PlayerPrefs.SetInt ("QuantidadeDePipas", 1);
		PlayerPrefs.SetInt ("GameMode",0);
		PlayerPrefs.SetString ("NomeDaFase", string.Empty);



	}
	IEnumerator goFestival(){
		yield return new WaitForSeconds(1.2f);
		nextScene ("Transicao");
	}
}
