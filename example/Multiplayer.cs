// The multiplayer menu: Play Games' invitations and races.
using QuizRacer.MenuPanels;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Three panels under the canvas: the game menu starts shown, the invitation and playing panels
	/// hidden. The inbox opens from both the menu and the invitation panel, and each button takes a
	/// method of MultiJogador or MainMenuEvents as its listener.
	/// </summary>
	static void Multiplayer()
	{
		GameObject canvas = Ui("Canvas", null);
		MultiJogador multi = Object("MultiJogador", null).AddComponent<MultiJogador>();
		MainMenuEvents events = Object("MainMenuEvents", null).AddComponent<MainMenuEvents>();
		NavigationUtil navigation = Object("NavigationUtil", null).AddComponent<NavigationUtil>();
		navigation.gameMenuPanel = Ui("GameMenu", canvas);
		navigation.invitationPanel = Ui("InvitationPanel", canvas);
		navigation.playingPanel = Ui("PlayingPanel", canvas);
		ButtonOn("Conectar", navigation.gameMenuPanel, multi.Initialize);
		ButtonOn("PartidaRapida", navigation.gameMenuPanel, events.OnQuickMatch);
		ButtonOn("Convidar", navigation.gameMenuPanel, events.OnInvite);
		ButtonOn("Caixa", navigation.gameMenuPanel, events.OnInboxClicked);
		Label("Convite", navigation.invitationPanel, "Voce recebeu um convite");
		ButtonOn("AbrirCaixa", navigation.invitationPanel, events.OnInboxClicked);
		Label("Corrida", navigation.playingPanel, "Corrida em andamento");
		navigation.invitationPanel.SetActive(false);
		navigation.playingPanel.SetActive(false);
		ButtonOn("Sair", canvas, events.OnSignoutClicked);
		// statusText is a UI object with an Image and a child label, hidden at start.
		events.statusText = Ui("Status", canvas);
		events.statusText.AddComponent<Image>();
		Label("StatusText", events.statusText, "");
		events.statusText.SetActive(false);
	}
}
