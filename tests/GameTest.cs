using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine is global state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example afresh on the main menu, from cleared PlayerPrefs, and plays it by typed commands.</summary>
public abstract class GameTest
{
    protected const string LanguageKey = "UNI_LOCALIZATION_CURRENT_LANGUAGE_SAVE_KEY";

    /// <summary>On a machine with no language set.</summary>
    protected GameTest()
    {
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Random.InitState(7);
        Game.Start();
    }

    protected static string Run(string command) => Game.Run(command);

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static string Text(string name) => Find<UnityEngine.UI.Text>(name).text;

    protected static string Sprite(string name) => Find<SpriteRenderer>(name).sprite.name;

    protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>Taps the first sprite of that name on the screen, at the point that the screen prints.</summary>
    protected static string Tap(string name)
    {
        var point = Regex.Match(Game.Screen(), "^" + Regex.Escape(name) + @" at (\d+),(\d+)", RegexOptions.Multiline);
        Assert.True(point.Success, name + " is not on the screen");
        return Run("tap " + point.Groups[1] + " " + point.Groups[2]);
    }
}
