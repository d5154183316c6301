/*
 * Checks the main menu: its scene buttons, share and exit, the best results shown after a game,
 * and language choice by saved key or by UI culture. Console output or error is swapped for a
 * StringWriter around a single tap or call to read what was printed, then restored. Game.Start is
 * called again within tests to show what lasts across a restart, since PlayerPrefs are cleared
 * only in the base constructor.
 */
using System;
using System.Globalization;
using System.IO;
using AutoLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuButtonsLoadTheirScenesShareAndQuit()
    {
        Assert.Equal("MainMenu", Scene);
        Assert.Equal("NoAdsButton", Sprite("NoAdsButton"));
        // EndlessMode returns through Pause, and its Restart must build a new Canvas in the same
        // scene.
        foreach (var (button, scene) in new[] { ("Tutorial", "FAQMenu"), ("LanguageButton", "LanguageMenu"), ("Play", "EndlessMode") })
        {
            Tap(button);
            Assert.Equal(scene, Scene);
            Tap(scene == "EndlessMode" ? "Pause" : "MainMenu");
            if (scene == "EndlessMode")
            {
                var canvas = GameObject.Find("Canvas");
                Tap("Restart");
                Assert.NotSame(canvas, GameObject.Find("Canvas"));
                Assert.Equal("EndlessMode", Scene);
                Tap("Pause");
                Tap("MainMenu");
            }
            Assert.Equal("MainMenu", Scene);
        }
        // OpenURL only prints the address here, so the share button is checked by capturing
        // standard output.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        Tap("ShareRating");
        Console.SetOut(console);
        Assert.Contains("OpenURL: http://google.com", output.ToString());
        Assert.False(Game.Quit);
        Tap("Exit");
        Assert.True(Game.Quit);
    }

    [Fact]
    public void MainMenuShowsTheBestResultsOfTheLastGame()
    {
        Tap("Play");
        Run("wait 4.5");
        Tap("Bomb_Standart(Clone)");
        // One tapped bomb scores 100 before X ends wave 1; the menu shows both results, and after
        // a restart they are read back from PlayerPrefs.
        Run("key X");
        Tap("MainMenu");
        Assert.Equal("100", Text("BestScore"));
        Assert.Equal("1", Text("BestWaveCount"));
        Game.Start();
        Assert.Equal("100", Text("BestScore"));
    }

    [Fact]
    public void LanguageMenuSwitchesEveryLocalizerAndTheChoiceLasts()
    {
        Assert.Equal("Play", Text("PLAYText"));
        Assert.Equal("TitleEnglish", Find<Image>("Title").sprite.name);
        Tap("LanguageButton");
        // Choosing Japanese changes this menu at once and saves the name under the language key.
        // The main menu then uses the Japanese text, font and title sprite, and a restart keeps
        // it.
        Tap("Japanese");
        Assert.Equal("言語を選択", Text("SelectLangText"));
        Assert.Equal("Japanese", PlayerPrefs.GetString(LanguageKey));
        Tap("MainMenu");
        Assert.Equal("プレイ", Text("PLAYText"));
        Assert.Equal("Japanese", Find<Text>("PLAYText").font.name);
        Assert.Equal("TitleJapanese", Find<Image>("Title").sprite.name);
        Game.Start();
        Assert.Equal("ベストスコア", Text("BestScoreText"));
    }

    [Fact]
    public void LanguageRulesFallBackToEnglish()
    {
        // With no saved choice the culture decides: German text, but the Latin font and English
        // title. A saved name overrides the culture, and an unknown name falls back to English.
        CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        Game.Start();
        Assert.Equal("Spielen", Text("PLAYText"));
        Assert.Equal("Latin", Find<Text>("PLAYText").font.name);
        Assert.Equal("TitleEnglish", Find<Image>("Title").sprite.name);
        PlayerPrefs.SetString(LanguageKey, "Korean");
        Game.Start();
        Assert.Equal("플레이", Text("PLAYText"));
        PlayerPrefs.SetString(LanguageKey, "Klingon");
        Game.Start();
        Assert.Equal("Play", Text("PLAYText"));
        var errors = new StringWriter();
        var console = Console.Error;
        Console.SetError(errors);
        // A key with no entry first logs an error naming the key and data, then the call throws.
        Assert.Throws<NullReferenceException>(() => LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.None));
        Console.SetError(console);
        Assert.Contains("No data found.(Key : None, DataName : LocalizationData)", errors.ToString());
    }

    [Fact]
    public void TutorialPagesSwapOnEachTapInTheCurrentLanguage()
    {
        PlayerPrefs.SetString(LanguageKey, "Russian");
        Game.Start();
        Tap("Tutorial");
        Assert.StartsWith("Энергощит (10)", Text("page1"));
        Assert.Null(GameObject.Find("page2"));
        // Each tap swaps the tutorial pages, so only one of them exists at a time.
        Run("tap 540 1500");
        Assert.Null(GameObject.Find("page1"));
        Assert.StartsWith("Обычная бомба", Text("page2"));
        Assert.Contains("Осколочная бомба", Text("page2"));
        Run("tap 540 1500");
        Assert.NotNull(GameObject.Find("page1"));
    }
}
