/*
 * Shows the turret's remaining shots, which AutoTurret writes every frame. A UI object shows "X"
 * plus the count when the count is non-zero and fades to alpha 0 at zero. A sprite object only
 * switches its colour between opaque and fully transparent white.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoTurretCount : MonoBehaviour
{

    [HideInInspector]
    public int autoTurretCount;
    void Update()
    {
        // Having a CanvasRenderer marks the object as UI. Objects without one are treated as
        // sprites and must have a SpriteRenderer.
        if (GetComponent<CanvasRenderer>() != null)
        {
            if (autoTurretCount != 0)
            {
                if (GetComponent<Text>() != null)
                {
                    // A count of 7 displays as "X7".
                    GetComponent<Text>().text = "X" + autoTurretCount.ToString();
                }
                GetComponent<CanvasRenderer>().SetAlpha(1);
            }
            else
            {
                GetComponent<CanvasRenderer>().SetAlpha(0);
            }
        }
        else
        {
            if (autoTurretCount != 0)
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            }
        }



    }
}
