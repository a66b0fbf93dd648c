/*
 * Menu tests start the intro, language and main menu scenes directly. They set any stored
 * preferences before the first wait, so each scene reads them when it starts, then drive it with
 * clicks and check the stored preferences and scene changes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void IntroFadesTheLogoInAndOutThenOpensTheLanguageChoice()
    {
        // The logo is fully shown at 2 s and fully faded at 5 s, while the intro is still active.
        // The language choice loads by 6.5 s.
        Game.Start("intro");
        Game.Run("wait 2");
        Assert.Equal(1f, Game.Get<Image>("logo").color.a);
        Game.Run("wait 3");
        Assert.Equal("intro", Game.Scene);
        Assert.Equal(0f, Game.Get<Image>("logo").color.a);
        Game.Run("wait 1.5");
        Assert.Equal("float", Game.Scene);
    }

    [Fact]
    public void LanguageChoicePreselectsTheStoredLanguageAndOkStoresThePickedOne()
    {
        Game.Start("lic");
        PlayerPrefs.SetString("currentLang", "rus");
        Game.Run("wait 0.1");
        // The stored language shows as selected by its button being turned off.
        Assert.False(Game.Get<Button>("rus").interactable);
        Game.Run("click ok", "wait 0.1");
        Assert.Equal("rus", PlayerPrefs.GetString("currentLang"));
        Assert.Equal("menu", Game.Scene);

        Game.Start("float");
        // The last language clicked before ok is the one stored, and the first run is marked done.
        Game.Run("wait 0.1", "click rus", "click eng", "click ok", "wait 0.1");
        Assert.Equal("eng", PlayerPrefs.GetString("currentLang"));
        Assert.Equal(1, PlayerPrefs.GetInt("firstRun"));
    }

    [Fact]
    public void MainMenuSettingsAboutLanguageAndQuit()
    {
        Game.Start("menu");
        PlayerPrefs.SetString("currentLang", "eng");
        string shown = Game.Run("wait 0.1", "show");
        Assert.Contains("text settingsButtonTxt: \"Settings\"", shown);

        // Slider position 2 stores quality 3 and bolds its label. Both boxes are ticked, and the
        // choices are written only when ok is clicked.
        shown = Game.Run("click settings", "wait 1", "slide quality 2", "click checkbox", "click glassCheck", "show");
        Assert.Contains("text qual3: \"Good\" RGBA(1.000, 1.000, 1.000, 1.000) bold", shown);
        // Line endings are normalised because the "Fast" line must end right after its colour,
        // with no bold.
        Assert.Contains("text qual1: \"Fast\" RGBA(1.000, 1.000, 1.000, 1.000)\n", shown.Replace("\r", ""));
        Game.Run("click ok", "wait 1");
        Assert.Equal(3, PlayerPrefs.GetInt("qual"));
        Assert.Equal(1, PlayerPrefs.GetInt("simpleGraphics"));
        Assert.Equal(1, PlayerPrefs.GetInt("reflections"));
        Assert.Null(GameObject.Find("quality"));

        // Cancel closes settings without changes.
        Game.Run("click settings", "wait 1", "click cancel");
        Assert.Null(GameObject.Find("quality"));
        Assert.Null(GameObject.Find("ok"));

        Game.Run("click about");
        Assert.NotNull(GameObject.Find("aboutBg"));
        Game.Run("click exitFromAbout");
        Assert.Null(GameObject.Find("aboutBg"));

        Game.Run("click chgLang", "wait 0.1");
        Assert.Equal("lic", Game.Scene);

        Game.Start("menu");
        Game.Run("wait 0.1", "click quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void NewGameResetsTheUnlocksAfterConfirmingAndContinueKeepsThem()
    {
        Game.Start("menu");
        PlayerPrefs.SetString("currentLang", "eng");
        // Without a started campaign, new game goes straight to the hangar through a checking
        // screen and marks the campaign as opened.
        string shown = Game.Run("wait 0.1", "click new_game", "wait 1.5", "show");
        Assert.Contains("text progressTextTranslate: \"Checking", shown);
        Game.Run("wait 1");
        Assert.Equal("general", Game.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("openedCamp"));

        Game.Start("menu");
        PlayerPrefs.SetInt("openedCamp", 1);
        PlayerPrefs.SetInt("secondLevelAprove", 1);
        // With a campaign under way, new game first asks for confirmation. Confirming clears the
        // route unlock.
        Game.Run("wait 0.1", "click new_game", "wait 1");
        Assert.Equal("menu", Game.Scene);
        Assert.NotNull(GameObject.Find("wantToStartTxt"));
        Game.Run("click ok", "wait 3");
        Assert.Equal("general", Game.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("secondLevelAprove"));

        Game.Start("menu");
        PlayerPrefs.SetInt("openedCamp", 1);
        PlayerPrefs.SetInt("secondLevelAprove", 1);
        // Continue keeps the unlock.
        Game.Run("wait 0.1", "click continue", "wait 3");
        Assert.Equal("general", Game.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("secondLevelAprove"));
    }
}
