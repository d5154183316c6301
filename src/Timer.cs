/*
 * Counts up elapsed time while Enabled and shows it as mm:ss in this object's Text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    private float elapsedTime = 0.0f;
    [HideInInspector]
    public bool Enabled = true;

    void Update()
    {
        if (Enabled)
        {
            elapsedTime = Mathf.Max(0, elapsedTime + Time.deltaTime);
            TimeSpan t = TimeSpan.FromSeconds(elapsedTime);
            // Minutes wraps at 60, so 3725 seconds shows 02:05.
            GetComponent<Text>().text = t.Minutes.ToString("00") + ":" + t.Seconds.ToString("00");
        }
    }
}
