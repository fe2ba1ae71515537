/*
 * Main-menu controller. Awake reads the saved player name, and Start signs in through the Social
 * API, unlocking an achievement on success, then enables Continue only when a name was saved.
 * NewGame erases all PlayerPrefs, writes a starting save and swaps menu panels. Comecar stores the
 * typed name and loads the "Build" scene, and LoadScene writes base ownership flags and loads any
 * named scene. They share state only through PlayerPrefs keys built as a name plus an index, so
 * "Rabiola"+0 is stored as "Rabiola0".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class FirstMenu : MonoBehaviour {
	
	public GameObject[] MenusIniciais;
	public GameObject[] Ativar;
	public InputField textAcess;

	public string  myUser;
	public Button Continue;

	private static string leaderboard = "LEADERBOARD_ID_PLACEHOLDER";
	private static string achievement = "ACHIEVEMENT_ID_PLACEHOLDER";
	private static string incremental = "INCREMENTAL_ID_PLACEHOLDER";

	static System.Action<bool> jq;

	void Awake()
	{
		// GetString returns an empty string when the key is missing, which keeps Continue disabled
		// on a first run.
		myUser = PlayerPrefs.GetString("PlayerName");


	}
	void Start () {

		// Sign-in reports its result through this callback, and only a true result unlocks the
		// achievement.
		Social.localUser.Authenticate((bool success) => {
		
			if (success) {
				GoogleScript.UnlockAchievement(GoogleScript.achievement_1);

			
			 }else{
				Debug.Log("Login failed for some reason");
			}
		});

		if(myUser != string.Empty)
		{
			Continue.interactable = true;
		}
	}

	void Update () {



	
	}
	
	public void NewGame()
	{
		QualitySettings.SetQualityLevel(1);
		// Every saved key is erased, PlayerName included, so the writes that follow make up the
		// whole starting save.
		PlayerPrefs.DeleteAll();
		
		PlayerPrefs.SetInt("Linha_Atributo" + 0, 1);
		PlayerPrefs.SetInt("Carretel" + 0, 1);
	
		PlayerPrefs.SetInt("Dinheiro", 2500);

		PlayerPrefs.SetInt("PapelPipa" + 0 , 1);
		
		
		PlayerPrefs.SetInt("Linha"+1, 1);
		PlayerPrefs.SetInt("Linha"+2, 1);

		PlayerPrefs.SetFloat("PesoPapel", 3.2f);
		PlayerPrefs.SetFloat("PesoRabiola", 0.4f);
		PlayerPrefs.SetFloat("PesoArmacao", 2);
		PlayerPrefs.SetFloat("PesoTotal", 4.0f);
		PlayerPrefs.SetFloat("Aceleracao", 0.2f);
		
		PlayerPrefs.SetInt("Rabiola"+0, 1);
		PlayerPrefs.SetInt("Carretel_04"+10, 1);
		
		//SetarPipaInicial
		PlayerPrefs.SetInt("PapelPipaColecaoRua" + 6, 1);
		PlayerPrefs.SetInt("IsDefault", 3);
		PlayerPrefs.SetInt("Rabiola"+7, 1);
		PlayerPrefs.SetInt("Rabiola"+8, 1);
		PlayerPrefs.SetInt("CurrentRabiola", 0);
		PlayerPrefs.SetInt("SaveCorpo", 6);
		PlayerPrefs.SetInt("Pipa"+13, 1);
		// The panels change only after the save is written: each MenusIniciais object is hidden,
		// then each Ativar object is shown.
		for (int i = 0; i < MenusIniciais.Length; i++) {
			
			MenusIniciais[i].SetActive(false);
			
		}
		for (int i = 0; i < Ativar.Length; i++) {
			
			Ativar[i].SetActive(true);
			
		}
	
		
		
	}

	public void Comecar()
	{
		QualitySettings.SetQualityLevel(1);
		// The typed name is saved here, so on the next visit Awake reads it back as non-empty and
		// Continue becomes clickable.
		PlayerPrefs.SetString("PlayerName", textAcess.text);
		Application.LoadLevel("Build");
		
		PlayerPrefs.SetInt("Rabiola_Color"+0, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+1, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+2, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+4, 1);
		
		PlayerPrefs.SetInt("Rabiola_Color"+6, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+8, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+10, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+12, 1);
		
		PlayerPrefs.SetInt("Carretel_04"+10, 1);
		PlayerPrefs.SetInt("CorPrimaria", 1);
		PlayerPrefs.SetInt("CorSecundaria", 1);
		
		PlayerPrefs.SetInt("Pipa"+13, 1);
		PlayerPrefs.SetInt("Carretel"+0, 1);
		
		PlayerPrefs.SetInt("GameID"+0, 1);
		
		
		PlayerPrefs.SetInt("PapelPipaColecaoRua" + 6, 1);
	}

	public void LoadScene(string name)
	{
		QualitySettings.SetQualityLevel(1);
		// Unlike NewGame nothing is deleted; these flags are set to 1 on top of whatever is saved,
		// then the scene given by name loads.
		PlayerPrefs.SetInt("Linha_Atributo" + 0, 1);
		PlayerPrefs.SetInt("Carretel" + 0, 1);
		PlayerPrefs.SetInt("Rabiola"+0, 1);
		
		PlayerPrefs.SetInt("Rabiola_Color"+0, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+1, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+2, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+4, 1);
		
		PlayerPrefs.SetInt("Rabiola_Color"+6, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+8, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+10, 1);
		PlayerPrefs.SetInt("Rabiola_Color"+12, 1);
		
		PlayerPrefs.SetInt("PapelPipaColecaoRua" + 6, 1);
		PlayerPrefs.SetInt("GameID" + 0, 1);
		PlayerPrefs.SetInt("Pipa" + 13, 1);

		PlayerPrefs.SetInt("Carretel_04"+10, 1);
		
		
		Application.LoadLevel(name);
		
	}

}
