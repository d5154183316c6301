/*
 * Each frame, copies the wave number, bomb count and speed counter from EndlessModeGame on the
 * Canvas into this object's Text. The labels are fixed English strings.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaveCount : MonoBehaviour {

    private float waveCount = 0;
    private float waveRocketCount = 0;
    private float speedcount = 0;

    // Update is called once per frame
    void Update() {

        if (GameObject.Find("Canvas") != null) { 
        waveCount = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().WaveCount;
        waveRocketCount = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().WaveBombCount;
        speedcount = GameObject.Find("Canvas").GetComponent<EndlessModeGame>().SpeedCount;
        // Speed shows as 1 plus a tenth of the counter, so SpeedCount 5 displays 1.5x.
        GetComponent<Text>().text = "Wave: " + waveCount.ToString() + "\nRockets: " +
            waveRocketCount.ToString() + "\nSpeed: " + (1 + (speedcount / 10)) + "x";
        }
    }
}
