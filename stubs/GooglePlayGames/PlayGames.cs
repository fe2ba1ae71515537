// Stand-in for Google Play Games, the sign-in and multiplayer service (not the service): the
// platform is signed in once initialised, until SignOut. A race request is answered about a second
// of game time later: connected when signed in, not when signed out. The host hands in invitations
// (ReceiveInvitation) and makes opponents leave (RealTime.OpponentsLeave).
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance = new PlayGamesPlatform();

		PlayGamesClientConfiguration configuration;
		public bool signedIn { get; private set; }
		public RealTimeMultiplayerClient RealTime { get; private set; }

		PlayGamesPlatform() { RealTime = new RealTimeMultiplayerClient(this); }

		public static PlayGamesPlatform Instance { get { return instance; } }

		internal static void Reset() { instance = new PlayGamesPlatform(); }

		public static void InitializeInstance(PlayGamesClientConfiguration config)
		{
			instance.configuration = config;
			instance.signedIn = true;
		}

		public void SignOut() { signedIn = false; }

		/// <summary>The host's: an invitation arrives; false when nobody registered a handler.</summary>
		public bool ReceiveInvitation(string invitationId, bool shouldAutoAccept)
		{
			if (configuration == null || configuration.invitationDelegate == null) return false;
			configuration.invitationDelegate(new Invitation(invitationId), shouldAutoAccept);
			return true;
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

	public class PlayGamesClientConfiguration
	{
		internal InvitationReceivedDelegate invitationDelegate;

		public class Builder
		{
			readonly PlayGamesClientConfiguration config = new PlayGamesClientConfiguration();

			public Builder WithInvitationDelegate(InvitationReceivedDelegate invitationDelegate)
			{
				config.invitationDelegate = invitationDelegate;
				return this;
			}

			public PlayGamesClientConfiguration Build() { return config; }
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
		public string InvitationId { get; private set; }
		public Invitation(string invitationId) { InvitationId = invitationId; }
	}

	/// <summary>What a room tells the game.</summary>
	public interface RealTimeMultiplayerListener
	{
		void OnRoomConnected(bool success);
		void OnLeftRoom();
		void OnPeersDisconnected(string[] participantIds);
	}

	/// <summary>One room at a time: the last request, answered a second later.</summary>
	public class RealTimeMultiplayerClient
	{
		readonly PlayGamesPlatform platform;
		RealTimeMultiplayerListener room;
		bool connected;
		float answerAt;

		/// <summary>The invitation the room was joined by, if any.</summary>
		public string invitationId { get; private set; }

		internal RealTimeMultiplayerClient(PlayGamesPlatform platform) { this.platform = platform; }

		public void CreateQuickGame(int minOpponents, int maxOpponents, int variant, RealTimeMultiplayerListener listener) { Request(listener, null); }
		public void CreateWithInvitationScreen(int minOpponents, int maxOpponents, int variant, RealTimeMultiplayerListener listener) { Request(listener, null); }
		public void AcceptFromInbox(RealTimeMultiplayerListener listener) { Request(listener, null); }
		public void AcceptInvitation(string invitationId, RealTimeMultiplayerListener listener) { Request(listener, invitationId); }

		void Request(RealTimeMultiplayerListener listener, string invitation)
		{
			room = listener;
			connected = false;
			invitationId = invitation;
			answerAt = Time.time + 1;
		}

		internal void Tick()
		{
			if (room == null || connected || Time.time < answerAt) return;
			RealTimeMultiplayerListener listener = room;
			connected = platform.signedIn;
			if (!connected) room = null;
			listener.OnRoomConnected(connected);
		}

		public void LeaveRoom()
		{
			if (room == null) return;
			RealTimeMultiplayerListener listener = room;
			room = null;
			listener.OnLeftRoom();
		}

		/// <summary>The host's: the opponents leave a running room; false when none runs.</summary>
		public bool OpponentsLeave()
		{
			if (room == null || !connected) return false;
			room.OnPeersDisconnected(new[] { "opponent" });
			return true;
		}
	}
}

// Imported by MultiJogador, nothing called: each namespace holds only a marker.
namespace GooglePlayGames.OurUtils { internal static class Imported { } }
namespace GooglePlayGames.BasicApi.Quests { internal static class Imported { } }
namespace GooglePlayGames.BasicApi.SavedGame { internal static class Imported { } }
namespace GooglePlayGames.BasicApi.Nearby { internal static class Imported { } }
