using UnityEngine;

/// <summary>
/// Score label that counts up toward the real score.
/// </summary>
public class Score : MonoBehaviour {

    private float score;
    private float scoreText;

    void Update()
    {
        if (GameObject.Find("Canvas") != null)
        {
            score = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().Score;
            if (scoreText < score)
            {
                // Adds 10 times the rounded hundreds still missing. If the gap is under 50 the
                // step is 0, so the label can stop short of the score.
                scoreText += 10 * Mathf.Round((score - scoreText) / 100);
            }
            if (scoreText > score)
            {
                scoreText = score;
            }
            GetComponent<UnityEngine.UI.Text>().text = scoreText.ToString();
        }
    }
}
