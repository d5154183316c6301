/*
 * Makes its sprite follow targetBomb each frame and turns the sprite invisible while there is no
 * target. AutoTurret sets that target.
 */
using UnityEngine;

public class AttackIcon : MonoBehaviour
{

    [HideInInspector]
    public Bomb targetBomb;
    void Update()
    {
        if (targetBomb != null)
        {
            transform.position = targetBomb.transform.position;
            GetComponent<SpriteRenderer>().color = Color.white;
        }
        else
        {
            GetComponent<SpriteRenderer>().color = Color.clear;
        }
    }
}
