/*
 * Drives the multiplayer panel opened from Build: invitations, quick matches, sign-out and the
 * status banner. Status reads the banner text only while the banner is shown, otherwise null.
 * Panel names the first active one of three panels, or null.
 */
using GooglePlayGames;
using QuizRacer.GameLogic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MultiplayerTests : World
{
	public MultiplayerTests()
	{
		// RaceManager.Instance and InvitationManager.Instance are static and outlive the previous
		// test's host, so they are cleaned up before connecting.
		if (RaceManager.Instance != null) RaceManager.Instance.CleanUp();
		InvitationManager.Instance.Clear();
		Do("play Build", "click AbrirMultijogador", "click Conectar");
	}

	static string Status { get { return Object("Status").activeSelf ? Find<Text>("StatusText").text : null; } }

	static string Panel
	{
		get
		{
			foreach (string panel in new[] { "GameMenu", "InvitationPanel", "PlayingPanel" })
			{
				if (Object(panel).activeSelf) return panel;
			}
			return null;
		}
	}

	[Fact]
	public void AnAutoAcceptedInvitationIsClearedAndJoinedAndShowsThePlayingPanel()
	{
		// An auto-accepted invitation is held for one frame, then cleared and joined under its id.
		Do("invitation abc auto");
		Assert.Equal("abc", InvitationManager.Instance.Invitation.InvitationId);
		Do("wait 0.02");
		Assert.Null(InvitationManager.Instance.Invitation);
		Assert.NotNull(RaceManager.Instance);
		Assert.Equal("abc", PlayGamesPlatform.Instance.RealTime.invitationId);
		Assert.Equal("PlayingPanel", Panel);
	}

	[Fact]
	public void AnInvitationToConfirmShowsTheInvitationPanel()
	{
		// Without auto-accept, no race starts and the invitation panel waits for the player.
		Do("invitation abc", "wait 0.02");
		Assert.Equal("InvitationPanel", Panel);
		Assert.False(InvitationManager.Instance.ShouldAutoAccept);
		Assert.Null(RaceManager.Instance);
	}

	[Fact]
	public void AQuickMatchWaitsForOpponentsThenPlaysAndASecondClickIsIgnored()
	{
		Do("click PartidaRapida");
		RaceManager race = RaceManager.Instance;
		Assert.Equal(RaceManager.RaceState.SettingUp, race.State);
		Assert.Equal("Waiting for opponents...", Status);
		// A second click during setup keeps the same race.
		Do("click PartidaRapida");
		Assert.Same(race, RaceManager.Instance);
		// After about a second, the race is playing.
		Do("wait 1.02");
		Assert.Equal(RaceManager.RaceState.Playing, race.State);
		Assert.Equal("PlayingPanel", Panel);
	}

	[Fact]
	public void SignedOutAQuickMatchFailsCleansUpAndCanStartAgain()
	{
		PlayGamesPlatform.Instance.SignOut();
		// Signed out, setup fails and the race instance is dropped, so a new click can create
		// another.
		Do("click PartidaRapida", "wait 1.04");
		Assert.Equal("Game setup failed", Status);
		Assert.Null(RaceManager.Instance);
		Do("click PartidaRapida");
		Assert.NotNull(RaceManager.Instance);
	}

	[Fact]
	public void WhenTheOpponentsLeaveTheRaceIsAborted()
	{
		Do("click PartidaRapida", "wait 1.04", "opponents leave", "wait 0.02");
		Assert.Equal("Race Aborted.", Status);
		Assert.Null(RaceManager.Instance);
	}

	[Fact]
	public void AnInfoStatusHidesAfterTwoSecondsAndAnErrorAfterTen()
	{
		Do("click PartidaRapida", "wait 1.02");
		// The status image is transparent while the race plays.
		Assert.Equal(0, Find<Image>("Status").color.a);
		// The info text still shows 2.96 s after the click and is gone by 3.02 s.
		Do("wait 1.94");
		Assert.Equal("Waiting for opponents...", Status);
		Do("wait 0.06");
		Assert.Null(Status);
		Do("opponents leave", "wait 0.02");
		// An error makes the image fully opaque. Its text still shows 9.96 s after the opponents
		// leave and is gone by 10.02 s.
		Assert.Equal(1, Find<Image>("Status").color.a);
		Do("wait 9.94");
		Assert.Equal("Race Aborted.", Status);
		Do("wait 0.06");
		Assert.Null(Status);
	}

	[Fact]
	public void SignOutCleansUpTheRaceSignsOutAndShowsTheGameMenu()
	{
		Do("click PartidaRapida", "wait 1.04");
		Assert.Equal("PlayingPanel", Panel);
		Do("click Sair");
		Assert.Null(RaceManager.Instance);
		Assert.False(PlayGamesPlatform.Instance.signedIn);
		Assert.Equal("GameMenu", Panel);
	}
}
