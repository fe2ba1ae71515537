// Stand-in for Google Play Games, the sign-in and multiplayer service (not the service): the
// platform is signed in once initialised, until SignOut. Only what the game calls is here.
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		static PlayGamesPlatform instance;

		internal PlayGamesClientConfiguration configuration;
		public bool signedIn { get; private set; }

		public static PlayGamesPlatform Instance { get { return instance; } }

		public static void InitializeInstance(PlayGamesClientConfiguration config)
		{
			instance = new PlayGamesPlatform { configuration = config, signedIn = true };
		}

		public void SignOut() { signedIn = false; }
	}
}

namespace GooglePlayGames.BasicApi
{
	using GooglePlayGames.BasicApi.Multiplayer;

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
}

// Imported by MultiJogador, nothing called: each namespace holds only a marker.
namespace GooglePlayGames.OurUtils { internal static class Imported { } }
namespace GooglePlayGames.BasicApi.Quests { internal static class Imported { } }
namespace GooglePlayGames.BasicApi.SavedGame { internal static class Imported { } }
namespace GooglePlayGames.BasicApi.Nearby { internal static class Imported { } }
