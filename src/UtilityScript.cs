using UnityEngine;
using KinematicCharacterController;
using KinematicCharacterController.Examples;

namespace GameManagement
{
    /// <summary>
    /// Shortcuts the game's scripts call for the HUD, the player and the screen fades.
    /// </summary>
    public static class UtilityScript
    {
        /// <summary>
        /// Shows a popup with a title and a body on the player HUD.
        /// </summary>
        public static void ContextPopup(string title, string body)
        {
            playerHudScript.instance.ShowPopup(title, body);
        }

        /// <summary>
        /// Shows a one-line hint on the player HUD.
        /// </summary>
        public static void ContextHint(string hint)
        {
            playerHudScript.instance.ShowHint(hint);
        }

        /// <summary>
        /// Sets the objective on the HUD and in progressManager, which saves it.
        /// </summary>
        public static void AssignObjective(string objective)
        {
            playerHudScript.instance.SetObjective(objective);
        }

        /// <summary>
        /// Stops the player moving and interacting. Time keeps running, so the fades, cutscenes
        /// and timed scene loads that pause the player still go on; pausing the game is
        /// pauseControllerScript's.
        /// </summary>
        public static void PausePlayer()
        {
            SetPlayerActive(false);
        }

        public static void ResumePlayer()
        {
            SetPlayerActive(true);
        }

        private static void SetPlayerActive(bool active)
        {
            GameObject player = GameObject.Find("Main Character");
            player.GetComponent<KinematicCharacterMotor>().enabled = active;
            player.GetComponent<ExampleCharacterController>().enabled = active;
            newPlayerInteraction.instance.enabled = active;
        }

        /// <summary>
        /// Fades the screen out to black.
        /// </summary>
        public static void FadeScene()
        {
            Object.Instantiate(Resources.Load<GameObject>("UI/Fade Out Canvas"));
        }

        /// <summary>
        /// The scene is being left: the callers put up the loading screen themselves, and from now
        /// on the pause key is off, as in a cutscene, so the pause menu cannot come up over the
        /// loading screen or stop the timed load. The next scene's HUD starts with it on again.
        /// </summary>
        public static void StartLoading()
        {
            playerFunctionHelper.instance.canPause = false;
        }

        /// <summary>
        /// Shows V.I.C.'s subtitle card at this index, in the saved language.
        /// </summary>
        public static void StartSubtitle(int index)
        {
            vicHintManagerScript vic = vicHintManagerScript.instance;
            subtitleScript[] cards = null;
            switch (progressManager.instance.language)
            {
                case "English":
                    cards = vic.subtitleCards_English;
                    break;
                case "Spanish":
                    cards = vic.subtitleCards_Spanish;
                    break;
                case "Portuguese":
                    cards = vic.subtitleCards_Portuguese;
                    break;
                case "Russian":
                    cards = vic.subtitleCards_Russian;
                    break;
                case "French":
                    cards = vic.subtitleCards_French;
                    break;
                case "Turkish":
                    cards = vic.subtitleCards_Turkish;
                    break;
                case "Simplified Chinese":
                    cards = vic.subtitleCards_Simplified_Chinese;
                    break;
                case "Traditional Chinese":
                    cards = vic.subtitleCards_Traditional_Chinese;
                    break;
                case "Korean":
                    cards = vic.subtitleCards_Korean;
                    break;
                case "Japanese":
                    cards = vic.subtitleCards_Japanese;
                    break;
                case "German":
                    cards = vic.subtitleCards_German;
                    break;
                case "Italian":
                    cards = vic.subtitleCards_Italian;
                    break;
                case "Polish":
                    cards = vic.subtitleCards_Polish;
                    break;
            }
            // Like the hint manager, a language outside the thirteen shows no card.
            if (cards != null)
            {
                screenspaceSubtitleSystem.instance.StartSubtitle(cards[index]);
            }
        }
    }
}
