/*
 * Shows a pulsing localized wave banner for three seconds whenever EndlessModeGame's wave count
 * rises, then fades it out. waveCountOld remembers the last announced wave, while lifeTime and
 * alpha drive the show and fade phases.
 */
using UnityEngine;
using UnityEngine.UI;
using AutoLocalization;

public class WaveCountMessage : MonoBehaviour
{
    float waveCount = 0;
    float waveCountOld = 0;
    /// <summary>
    /// Starting at 1 shows the banner for one second before any wave increase.
    /// </summary>
    float lifeTime = 1;
    float alpha = 1;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        waveCount = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().WaveCount;
        if (waveCountOld < waveCount)
        {
            lifeTime = 3;
            waveCountOld = waveCount;
        }
        if (lifeTime > 0)
        {
            alpha = 1;

            string str = LocalizationData.Entity.GetLocalizedText(LocalizedTextKey.Wave);

            GetComponent<Text>().text = str + " " + waveCount;
            // Size ping-pongs between 110 and 190 and cycles faster at higher waves; at wave 10
            // the rate is 220 per second.
            GetComponent<Text>().fontSize = (int)(Mathf.PingPong(Time.time * 200 * (1 + (waveCount * 0.01f))
                , 80) + 110);

            lifeTime -= Time.deltaTime;
        }
        else if (alpha > 0)
        {
            // At 5 per second, fading from fully visible to clear takes 0.2 seconds.
            alpha -= 5 * Time.deltaTime;
            
        }
        // The last fade step can overshoot below zero.
        if (alpha < 0)
            alpha = 0;
        GetComponent<CanvasRenderer>().SetAlpha(alpha);
    }
}
