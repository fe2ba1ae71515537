using GooglePlayGames;
using QuizRacer.GameLogic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace QuizRacer.MenuPanels
{
    /// <summary>
    /// Drives the main menu each frame. It times out the status line, acts on pending invitations
    /// and reacts to the race state.
    /// </summary>
    public class MainMenuEvents : MonoBehaviour
    {
        /// <summary>
        /// Timeouts are in seconds. Errors stay on screen for 10 s and info messages for 2 s.
        /// </summary>
        const float ERROR_STATUS_TIMEOUT = 10;
        const float INFO_STATUS_TIMEOUT = 2;
        float mStatusCountdown = 0;

        /// <summary>
        /// Text displayed at the bottom of Main Panel.
        /// </summary>
        public GameObject statusText = null;

        /// <summary>
        /// Current status message.
        /// </summary>
        string mStatusMsg = null;

        void Start()
        {
        }

        /// <summary>
        /// Blocks repeated quick-match and inbox clicks. Update resets it once the race fails,
        /// aborts, starts playing or finishes.
        /// </summary>
        bool processed = false;
        void Update()
        {
            HandleStatusUpdate();
            UpdateInvitation();

            //GO TO PLAY PANEL
            if (RaceManager.Instance == null) return;
            switch (RaceManager.Instance.State)
            {
                case RaceManager.RaceState.SettingUp:

                    if (statusText != null)
                    {
                        // Clearing the stored message makes ShowStatus apply it again. That
                        // restarts the 2 s countdown every frame, so the text stays visible for
                        // the whole setup.
                        mStatusMsg = null;
                        ShowStatus("Waiting for opponents...", false);
                    }
                    break;

                case RaceManager.RaceState.SetupFailed:
                    // After cleanup, resetting processed lets the player start another match.
                    ShowStatus("Game setup failed", true);
                    RaceManager.Instance.CleanUp();
                    processed = false;
                    break;

                case RaceManager.RaceState.Aborted:
                    ShowStatus("Race Aborted.", true);
                    RaceManager.Instance.CleanUp();
                    processed = false;
                    break;

                case RaceManager.RaceState.Finished:
                    NavigationUtil.ShowPlayingPanel();
                    processed = false;
                    break;

                case RaceManager.RaceState.Playing:
                    NavigationUtil.ShowPlayingPanel();
                    processed = false;
                    break;
                default:
                    Debug.Log("RaceManager.Instance.State = " + RaceManager.Instance.State);
                    break;
            }
        }

        /// <summary>
        /// Handles the status timeout.
        /// </summary>
        void HandleStatusUpdate()
        {
            // statusText must be assigned. This runs every frame before any race state is checked.
            if (statusText.activeSelf)
            {
                mStatusCountdown -= Time.deltaTime;
                if (mStatusCountdown <= 0)
                {
                    statusText.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Updates the invitation. Does the correct action depending on where we are.
        /// </summary>
        public void UpdateInvitation()
        {
            if (InvitationManager.Instance == null) return;
            var invite = InvitationManager.Instance.Invitation;

            // If we have a real invitation, take some action
            if (invite != null)
            {
                // If should auto accept then just accept it.
                if (InvitationManager.Instance.ShouldAutoAccept)
                {
                    // The invitation is cleared before accepting so the next Update does not see
                    // it and accept it a second time.
                    InvitationManager.Instance.Clear();

                    RaceManager.AcceptInvitation(invite.InvitationId);

                    NavigationUtil.ShowPlayingPanel();
                }
                else
                {
                    NavigationUtil.ShowInvitationPanel();
                }
            }
        }

        /// <summary>
        /// Shows the status.
        /// </summary>
        /// <param name="msg">Message.</param>
        /// <param name="error">If set to <c>true</c> error.</param>
        void ShowStatus(string msg, bool error)
        {
            // An unchanged message is ignored, so repeated calls do not restart its countdown or
            // recolour it.
            if (msg != mStatusMsg)
            {
                mStatusMsg = msg;
                statusText.SetActive(true);
                Text statusLabel = statusText.GetComponentInChildren<Text>();

                statusLabel.text = msg;
                if (error)
                {
                    // Errors show the status background fully opaque. Info messages set its alpha
                    // to 0 so only the text shows.
                    Color tempC = statusText.GetComponent<Image>().color;
                    tempC.a = 1;
                    statusText.GetComponent<Image>().color = tempC;
                    mStatusCountdown = ERROR_STATUS_TIMEOUT;
                }
                else
                {
                    Color tempC = statusText.GetComponent<Image>().color;
                    tempC.a = 0;
                    statusText.GetComponent<Image>().color = tempC;
                    mStatusCountdown = INFO_STATUS_TIMEOUT;
                }
            }
        }

        /// <summary>
        /// Called when quick match button is clicked.
        /// </summary>
        public void OnQuickMatch()
        {
            // Ignores clicks while a request is still pending.
            if (processed == true) return;

            processed = true;
            
            RaceManager.CreateQuickGame();
        }

        /// <summary>
        /// Called when invite to game button is clicked.
        /// </summary>
        public void OnInvite()
        {
            RaceManager.CreateWithInvitationScreen();
        }

        /// <summary>
        /// Called when Inbox button is clicked.
        /// </summary>
        public void OnInboxClicked()
        {
            if (processed == true) return;

            processed = true;

            RaceManager.AcceptFromInbox();
        }

        /// <summary>
        /// Called when SignOut button is clicked.
        /// </summary>
        public void OnSignoutClicked()
        {
            // Make sure we cleanup if currently running.
            if (RaceManager.Instance != null)
            {
                // Cleaning up first stops a running race from continuing after the player signs
                // out.
                RaceManager.Instance.CleanUp();
            }

            // Sign out of play games.
            Debug.Log("Signing out...");
            if (PlayGamesPlatform.Instance != null)
            {
                PlayGamesPlatform.Instance.SignOut();
            }
            else
            {
                Debug.Log("PG Instance is null!");
            }

            // move the UI to the game menu panel.
            NavigationUtil.ShowGameMenu();
        }
    }
}
