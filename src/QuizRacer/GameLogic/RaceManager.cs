using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;

namespace QuizRacer.GameLogic
{
    /// <summary>
    /// One race, from its setup through Play Games' real-time multiplayer to its end. Instance is
    /// the race being set up or run, null when there is none.
    /// </summary>
    public class RaceManager : RealTimeMultiplayerListener
    {
        const int MinOpponents = 1;
        const int MaxOpponents = 3;
        const int GameVariant = 0;

        public enum RaceState { SettingUp, SetupFailed, Playing, Finished, Aborted }

        static RaceManager sInstance = null;

        RaceState mState = RaceState.SettingUp;

        public static RaceManager Instance
        {
            get { return sInstance; }
        }

        public RaceState State
        {
            get { return mState; }
        }

        public static void CreateQuickGame()
        {
            sInstance = new RaceManager();
            PlayGamesPlatform.Instance.RealTime.CreateQuickGame(MinOpponents, MaxOpponents, GameVariant, sInstance);
        }

        public static void CreateWithInvitationScreen()
        {
            sInstance = new RaceManager();
            PlayGamesPlatform.Instance.RealTime.CreateWithInvitationScreen(MinOpponents, MaxOpponents, GameVariant, sInstance);
        }

        public static void AcceptFromInbox()
        {
            sInstance = new RaceManager();
            PlayGamesPlatform.Instance.RealTime.AcceptFromInbox(sInstance);
        }

        public static void AcceptInvitation(string invitationId)
        {
            sInstance = new RaceManager();
            PlayGamesPlatform.Instance.RealTime.AcceptInvitation(invitationId, sInstance);
        }

        public void OnRoomConnected(bool success)
        {
            mState = success ? RaceState.Playing : RaceState.SetupFailed;
        }

        /// <summary>
        /// Leaving the room before the race finished aborts it.
        /// </summary>
        public void OnLeftRoom()
        {
            if (mState != RaceState.Finished)
            {
                mState = RaceState.Aborted;
            }
        }

        public void OnPeersDisconnected(string[] participantIds)
        {
            PlayGamesPlatform.Instance.RealTime.LeaveRoom();
        }

        /// <summary>
        /// Leaves the room and ends the race.
        /// </summary>
        public void CleanUp()
        {
            PlayGamesPlatform.Instance.RealTime.LeaveRoom();
            sInstance = null;
        }
    }
}
