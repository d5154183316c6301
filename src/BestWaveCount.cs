using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the integer stored under the PlayerPrefs key "BestWaveCount" into this Text once at
/// Start. If the key was never saved, it shows 0.
/// </summary>
public class BestWaveCount : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().text = PlayerPrefs.GetInt("BestWaveCount").ToString();
    }
}
