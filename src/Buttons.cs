/*
 * Turns a sprite into a button. It shows the pressed sprite on mouse down and the normal one on
 * release, and on a click it acts according to its own GameObject name. Continue and Pause only
 * set EndlessModeGame.GamePaused, which that component turns into timeScale; the other cases load
 * scenes, open a page or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Buttons : MonoBehaviour
{
    [HideInInspector]
    public bool Disabled;

    public Sprite layer_normal;
    public Sprite layer_pressed;
    public Sprite layer_disabled;

    void Update()
    {
        // For the two store buttons, the sprite is reset from the saved "NoAds" preference every
        // frame, which overrides the pressed sprite set in OnMouseDown.
        switch (gameObject.name)
        { 
            case "NoAdsButton":
                    // Any value other than "yes", including an unset key, shows the normal sprite.
                    if(PlayerPrefs.GetString("NoAds") != "yes")
                    {
                        GetComponent<SpriteRenderer>().sprite = layer_normal;
                    } else
                    {
                        GetComponent<SpriteRenderer>().sprite = layer_disabled;
                    }
                break;
            case "Store":
                if (PlayerPrefs.GetString("NoAds") != "yes")
                {
                    GetComponent<SpriteRenderer>().sprite = layer_normal;
                }
                else
                {
                    GetComponent<SpriteRenderer>().sprite = layer_disabled;
                }
                break; 
        }
    }

    void OnMouseDown()
    {
        GetComponent<SpriteRenderer>().sprite = layer_pressed;
    }

    void OnMouseUp()
    {
        GetComponent<SpriteRenderer>().sprite = layer_normal;
    }

    /// <summary>
    /// Runs only when the release happens over the same collider as the press; names that are not
    /// listed do nothing.
    /// </summary>
    void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {
            case "Play":
                SceneManager.LoadScene("EndlessMode");
                break;
            case "Continue":
                // Both pause cases check for the canvas and its game component, so they do nothing
                // in scenes without them.
                GameObject mainCanvas = GameObject.Find("Canvas");
                if (mainCanvas != null)
                {
                    if (mainCanvas.GetComponent<EndlessModeGame>() != null)
                    {
                        mainCanvas.GetComponent<EndlessModeGame>().GamePaused = false;
                    }
                }
                break;
            case "Pause":
                GameObject mainCanvas1 = GameObject.Find("Canvas");
                if (mainCanvas1 != null)
                {
                    if (mainCanvas1.GetComponent<EndlessModeGame>() != null)
                    {
                        mainCanvas1.GetComponent<EndlessModeGame>().GamePaused = true;
                    }
                }
                break;
            case "ShareRating":
                Application.OpenURL("http://google.com");
                break;
            case "Restart":
                // Reloads the current scene, which resets every per-scene object and value.
                SceneManager.LoadScene(SceneManager.GetActiveScene().name, LoadSceneMode.Single);
                break;
            case "MainMenu":
                SceneManager.LoadScene("MainMenu");
                break;
            case "Tutorial":
                SceneManager.LoadScene("FAQMenu");
                break;
            case "LanguageButton":
                SceneManager.LoadScene("LanguageMenu");
                break;
            case "Exit":
                Application.Quit();
                break;
        }
    }

}
