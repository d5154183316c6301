/*
 * Shows the base's HP out of 1000 in a Text and sizes the BunkerBar's anchorMax.x to match. It
 * reads BaseHP from EndlessModeGame every frame and moves the shown value 10 points per frame
 * toward it, so changes animate instead of jumping.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseHP : MonoBehaviour
{

    private float baseHP;
    private float baseHPText;
    float scale;
    void Start()
    {
        if (GameObject.Find("Canvas").GetComponent<EndlessModeGame>() != null)
        {
            baseHP = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().BaseHP;
            baseHPText = baseHP;
        }

    }

    void Update()
    {

        if (GameObject.Find("Canvas") != null)
        {
            baseHP = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().BaseHP;
            GameObject bunkerBar = GameObject.Find("BunkerBar");

            // A base at 0 HP snaps the display to 0 at once, and the stepping below is skipped.
            if (baseHP == 0)
            {
                baseHPText = 0;
            }

            // Caps only the local copy. EndlessModeGame's BaseHP is left above 1000.
            if (baseHP > 1000)
            {
                baseHPText = 1000;
                baseHP = 1000;
            }

            // From a display of 900 with HP at 950, five frames of +10 reach 950.
            if (baseHPText > baseHP && baseHP != 0)
            {
                baseHPText -= 10;
            }
            else if (baseHPText < baseHP && baseHP != 0)
            {
                baseHPText += 10;
            }

            GetComponent<Text>().text = baseHPText.ToString() + "/1000";

            if (bunkerBar != null)
            {
                // A shown 500 gives a scale of 0.5, so the bar spans half its width.
                scale = baseHPText / 1000;
                bunkerBar.GetComponent<RectTransform>().anchorMax = new Vector2(scale, 0.2315208f);
            }
        }
    }

}
