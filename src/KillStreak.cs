/*
 * Shows the kill streak as "X" followed by a number. Each frame it reads the streak from the game,
 * moves the shown value one step toward it, and pulses the font size. The label is hidden when the
 * streak is 0.
 */
using UnityEngine;

public class KillStreak : MonoBehaviour {

    /// <summary>
    /// Streak read from the game; baseKSText is the value on screen, which trails it by one step
    /// per frame.
    /// </summary>
    private float baseKS;
    private float baseKSText;

	// Use this for initialization
	void Start () {
		if(GameObject.Find("Canvas").GetComponent<EndlessModeGame>() != null)
        {
            baseKS = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak;
            baseKSText = baseKS;
        } 
	}
	
	// Update is called once per frame
	void Update () {
        if (GameObject.Find("Canvas") != null)
        {

            baseKS = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak;
            if (baseKS != 0)
            {
                this.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
                // Size swings between 80 and 120, faster for higher streaks at a rate of 60 × (1 +
                // 0.03 × streak), which is 78 at streak 10.
                GetComponent<UnityEngine.UI.Text>().fontSize = (int)Mathf.PingPong(Time.time * 60 * (1 + baseKS * 0.03f), 40) + 80;

                if (baseKS > 99)
                {
                    baseKSText = 99;
                }
                // Counting one per frame, a jump from 0 to 5 shows 1, 2, 3, 4, 5 over five frames.
                if (baseKSText > baseKS)
                {
                    baseKSText -= 1;
                }
                else if (baseKSText < baseKS)
                {
                    baseKSText += 1;
                }

                GetComponent<UnityEngine.UI.Text>().text = "X" + baseKSText.ToString();
            }
            else
            {
                // Hidden through alpha and reset, so the next streak counts up from 0.
                this.GetComponent<CanvasRenderer>().SetAlpha(0f);
                baseKSText = 0;
            }
        }

    }
}
