using UnityEngine;

public class Turret : MonoBehaviour
{
    public Vector3 target;
    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            TurnTurret();
        }
    }

    void TurnTurret()
    {
        // The main camera converts the screen point to the world, where transform.position is.
        target = Camera.main.ScreenToWorldPoint(Input.mousePosition); //Position of the mouse; can be touch also
        Vector3 d = target - transform.position;
        // Atan2(-x, y) measures the angle from the up axis, so a point straight above gives 0
        // degrees and one to the right gives -90.
        float a = Mathf.Atan2(-d.x, d.y) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(a, Vector3.forward);
    }
}
