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
                // Adds 10 times the rounded hundreds still missing, and at least 10, so the label
                // reaches the score.
                scoreText += 10 * Mathf.Max(1, Mathf.Round((score - scoreText) / 100));
            }
            if (scoreText > score)
            {
                scoreText = score;
            }
            GetComponent<UnityEngine.UI.Text>().text = scoreText.ToString();
        }
    }
}
