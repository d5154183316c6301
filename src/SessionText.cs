/*
 * Each frame, reads the current score and wave count from the EndlessModeGame component on the
 * Canvas object. It writes them into this object's Text with localized labels. When either value
 * matches or beats the best stored in PlayerPrefs, a new-record marker is appended to it.
 */
using UnityEngine;
using UnityEngine.UI;
using AutoLocalization;

public class SessionText : MonoBehaviour
{
    /// <summary>
    /// Once set, a marker is never cleared while this component lives.
    /// </summary>
    private string recordScore = string.Empty;
    private string recordWaveCount = string.Empty;

    private float curretScore = 0;
    private float curretWaveCount = 0;

	// Use this for initialization
    void Start()
    {

    }

	// Update is called once per frame
    void Update()
    {
        if (GameObject.Find("Canvas").GetComponent<EndlessModeGame>() != null)
        {
            curretScore = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().Score;
            curretWaveCount = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().WaveCount;

            // GetInt returns 0 for a missing key, so a first session's score of 0 already counts
            // as a record; ties count too.
            if(PlayerPrefs.GetInt("BestScore") <= curretScore)
            {
                recordScore = " **NEW RECORD!**";
            }
            if (PlayerPrefs.GetInt("BestWaveCount") <= curretWaveCount)
            {
                recordWaveCount = " **NEW RECORD!**";
            }

            

            string strScore = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.Score);
            string strWave = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.Wave);
            // The score marker sits on its own line, while the wave marker follows the number
            // directly.
            GetComponent<Text>().text = strScore + ": " + curretScore.ToString() + "\n" + recordScore  + "\n" + strWave + ": "
                + curretWaveCount.ToString() + recordWaveCount;
        }
    }
}
