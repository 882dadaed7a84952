/*
 * Checks that New Game on a main menu loaded over an existing save wipes the progress but keeps
 * the language and HUD options. It then expects the Surgery scene to open with no logged errors.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void NewGameWipesTheSaveKeepsTheOptionsAndStartsTheStory()
    {
        PlayerPrefs.SetInt("FirstPlay", 1);
        FileBasedPrefs.SetInt("CurrentDay", 0);
        FileBasedPrefs.SetInt("Currency", 40);
        FileBasedPrefs.SetString("language", "Spanish");
        FileBasedPrefs.SetFloat("hud_visibility", 0.5f);
        LoadScene("Main Menu", 3f);

        Click("New Game");
        Host.RunUntil(() => ActiveScene == "Surgery", 10f);

        Assert.Equal("Surgery", ActiveScene);
        Assert.Equal(0, FileBasedPrefs.GetInt("Currency", 0));
        Assert.Equal("Spanish", FileBasedPrefs.GetString("language", "English"));
        Assert.Equal(0.5f, FileBasedPrefs.GetFloat("hud_visibility", 1f));
        // Progress must be reset in memory as well as in the stored prefs.
        Assert.Equal(0, progressManager.instance.currency);
        Assert.Empty(Host.Errors);
    }
}
