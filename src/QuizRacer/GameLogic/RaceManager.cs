namespace QuizRacer.GameLogic
{
    /// <summary>
    /// One race, from its setup through Play Games' real-time multiplayer to its end.
    /// </summary>
    public class RaceManager
    {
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
        }

        public static void CreateWithInvitationScreen()
        {
        }

        public static void AcceptFromInbox()
        {
        }

        public static void AcceptInvitation(string invitationId)
        {
        }

        public void CleanUp()
        {
        }
    }
}
