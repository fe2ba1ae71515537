using UnityEngine;
using GooglePlayGames.BasicApi.Multiplayer;   
using GooglePlayGames.OurUtils;               
using GooglePlayGames.BasicApi; 
using GooglePlayGames;
using GooglePlayGames.BasicApi.Quests;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.BasicApi.Nearby;
using UnityEngine.UI;

public class MultiJogador : MonoBehaviour {

	private const int MinOpponents = 1; 
	private const int MaxOpponents = 3;
	private const int GameVariant = 0;


	// Use this for initialization
	void Start () {



	}
	
	// Update is called once per frame
	void Update () {

	}



		


	/// <summary>
	/// Registers InvitationManager's handler in the Play Games config, so the platform passes
	/// incoming invitations to it once initialized.
	/// </summary>
	public void Initialize() {
		// Create client configuration
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()

			.WithInvitationDelegate (InvitationManager.Instance.OnInvitationReceived) //AQUI O JOGO RECEBE O CONVITE!!!
				
			.Build();
			

		// Initialize the platform
		PlayGamesPlatform.InitializeInstance(config);  

	} 


	public void InitializeAnother() {
		
	}
}
