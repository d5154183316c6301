/*
 * Writes the integer stored under the PlayerPrefs key "BestScore" into this Text once at Start. If
 * the key was never saved, it shows 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestScore : MonoBehaviour
{
    void Start()
    {
        GetComponent<Text>().text = PlayerPrefs.GetInt("BestScore").ToString();
    }
}
