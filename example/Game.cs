// The host example: does the Unity player's part. It registers the prefabs and the localization asset, builds each
// scene when it loads (Scenes), runs frames on typed commands and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AutoLocalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
    public static bool Quit;
    static LocalizationData localization;

    /// <summary>Starts the game afresh on the main menu, with the localization asset read anew, and runs its first frame.</summary>
    public static void Start()
    {
        if (localization == null)
        {
            UnityEngine.Screen.width = 1080;
            UnityEngine.Screen.height = 1920;
            Scenes.BuildPrefabs();
            SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
            Application.quitting += () => Quit = true;
        }
        else
        {
            Object.Destroy(localization);
        }
        using (var json = new StreamReader(typeof(Game).Assembly.GetManifestResourceStream("LocalizationData.json")))
        {
            localization = JsonUtility.FromJson<LocalizationData>(json.ReadToEnd());
        }
        localization.name = "LocalizationData";
        localization.SetFont(AvailableLanguage.English, new Font { name = "Latin" });
        localization.SetFont(AvailableLanguage.Japanese, new Font { name = "Japanese" });
        Resources.Register("LocalizationData", localization);
        Quit = false;
        SceneManager.LoadScene("MainMenu");
        Engine.RunFrame();
    }

    /// <summary>Runs one typed command: `tap X Y` (screen pixels; pressed on one frame, released on the next), `key NAME`
    /// (down on one frame) or `wait S`; returns the screen a frame after a tap or a key.</summary>
    public static string Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "tap":
                    Input.Tap(new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
                    Frames(3);
                    break;
                case "key":
                    Input.PressKey(Enum.Parse<KeyCode>(words[1], true));
                    Frames(2);
                    break;
                case "wait":
                    Frames((int)(float.Parse(words[1], CultureInfo.InvariantCulture) * 60));
                    break;
                default:
                    throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            return "Commands: tap X Y | key NAME (Escape, R, X, PageUp) | wait S";
        }
        return Screen();
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count && !Quit; i++)
        {
            Engine.RunFrame();
        }
    }

    /// <summary>The scene's name, each visible text, and each visible sprite with a collider at its screen point.</summary>
    public static string Screen()
    {
        if (Quit)
        {
            return "Bye.";
        }
        var lines = new List<string> { "== " + SceneManager.GetActiveScene().name + " ==" };
        var objects = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Except(Resources.LoadAll<GameObject>(""))
            .Cast<GameObject>().Where(go => go.activeInHierarchy).ToList();
        foreach (var go in objects)
        {
            var text = go.GetComponent<Text>();
            if (text != null && text.text != "" && go.GetComponent<CanvasRenderer>().GetAlpha() > 0)
            {
                lines.Add(go.name + ": " + Regex.Replace(text.text, "\n+", " / "));
            }
        }
        foreach (var go in objects)
        {
            var sprite = go.GetComponent<SpriteRenderer>();
            var point = Camera.main.WorldToScreenPoint(go.transform.position);
            if (sprite != null && sprite.color.a > 0 && go.GetComponent<Collider2D>() != null
                && point.x >= 0 && point.x <= UnityEngine.Screen.width && point.y >= 0 && point.y <= UnityEngine.Screen.height)
            {
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{0} at {1:0},{2:0}", go.name, point.x, point.y));
            }
        }
        return string.Join(Environment.NewLine, lines);
    }
}
