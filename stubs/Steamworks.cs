// Stand-in for the Steamworks.NET library: only the members the game's scripts call. The Steam
// client is a service that can't be had here, so achievements are kept in memory.
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public enum EActivateGameOverlayToWebPageMode
    {
        k_EActivateGameOverlayToWebPageMode_Default = 0
    }

    /// <summary>
    /// Steam API start and end; there is no client to let go of.
    /// </summary>
    public static class SteamAPI
    {
        public static void Shutdown()
        {
            // Nothing was opened, so nothing is closed; the achievements stay in memory.
        }
    }

    /// <summary>
    /// The player's achievements, kept in memory for this run.
    /// </summary>
    public static class SteamUserStats
    {
        private static readonly List<string> achievements = new List<string>();

        /// <summary>
        /// Marks the achievement as unlocked; setting it again changes nothing.
        /// </summary>
        public static bool SetAchievement(string pchName)
        {
            if (!achievements.Contains(pchName))
            {
                achievements.Add(pchName);
            }
            return true;
        }

        /// <summary>
        /// Reads whether the achievement is unlocked. Not called by the game: this is how a test or
        /// the host sees what SetAchievement recorded.
        /// </summary>
        public static bool GetAchievement(string pchName, out bool pbAchieved)
        {
            pbAchieved = achievements.Contains(pchName);
            return true;
        }

        /// <summary>
        /// Would send the unlocked achievements to Steam; here it prints them.
        /// </summary>
        public static bool StoreStats()
        {
            Host.Print("Steam achievements stored: " + string.Join(", ", achievements));
            return true;
        }

        /// <summary>
        /// Clears the achievements too when asked; no other stat is kept.
        /// </summary>
        public static bool ResetAllStats(bool bAchievementsToo)
        {
            if (bAchievementsToo)
            {
                achievements.Clear();
            }
            return true;
        }
    }

    public static class SteamFriends
    {
        /// <summary>
        /// The Steam overlay is not there, so the page it would open is printed.
        /// </summary>
        public static void ActivateGameOverlayToWebPage(string pchURL, EActivateGameOverlayToWebPageMode eMode)
        {
            Host.Print("Steam overlay web page: " + pchURL);
        }
    }

    public static class SteamUtils
    {
        /// <summary>
        /// This machine is not a Steam Deck.
        /// </summary>
        public static bool IsSteamRunningOnSteamDeck()
        {
            return false;
        }
    }
}
