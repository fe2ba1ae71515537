/*
 * Awake stores the component in a static field, and the static Show methods reach the three panel
 * fields through it, so calling any of them before an Awake has run throws a null reference. Show
 * sets each panel active only when it is the panel passed in, so all three fields must be set,
 * since each gets SetActive.
 */
using UnityEngine;

namespace QuizRacer.MenuPanels
{
    /// <summary>
    /// Shows one of the menu's three panels and hides the other two.
    /// </summary>
    public class NavigationUtil : MonoBehaviour
    {
        static NavigationUtil sInstance = null;

        public GameObject gameMenuPanel = null;
        public GameObject invitationPanel = null;
        public GameObject playingPanel = null;

        void Awake()
        {
            // A later Awake on another copy replaces the stored component.
            sInstance = this;
        }

        public static void ShowGameMenu()
        {
            Show(sInstance.gameMenuPanel);
        }

        public static void ShowInvitationPanel()
        {
            Show(sInstance.invitationPanel);
        }

        public static void ShowPlayingPanel()
        {
            Show(sInstance.playingPanel);
        }

        static void Show(GameObject panel)
        {
            sInstance.gameMenuPanel.SetActive(panel == sInstance.gameMenuPanel);
            sInstance.invitationPanel.SetActive(panel == sInstance.invitationPanel);
            sInstance.playingPanel.SetActive(panel == sInstance.playingPanel);
        }
    }
}
