/*
 * Fires a limited number of shots at bombs. Every 0.25 seconds it applies a shot to the bomb
 * picked on the previous tick, then looks for a new bomb in a fixed circle around the world
 * origin, or aims randomly if none is found. Each frame it tracks the current target and publishes
 * the remaining shots to two AutoTurretCount objects and the target to AttackIcon. When no shots
 * remain, the turret destroys itself.
 */
using UnityEngine;

public class AutoTurret : MonoBehaviour
{
    [HideInInspector]
    public Vector3 target;
    [HideInInspector]
    private Bomb targetBomb;
    /// <summary>
    /// Counts down to the next tick and is reset to 0.25 seconds after each tick.
    /// </summary>
    private float fireCD = 0.25f;
    /// <summary>
    /// Ten shots at one per 0.25 s tick take at least 2.5 seconds, and longer while no target is
    /// present.
    /// </summary>
    private int fireCount = 10;

    void Update()
    {
        if (fireCD > 0)
        {
            fireCD -= Time.deltaTime;
        }

        if (fireCD <= 0)
        {
            // TryFire runs before GetTarget, so a newly acquired bomb is hit one tick after it is
            // chosen.
            TryFire();
            targetBomb = GetTarget();

            if (targetBomb == null)
            {
                target = new Vector3(Random.Range(-3, 3), Random.Range(-3, 3), 0);
                TurnTurret();
            }

            fireCD = 0.25f;
        }

        if (targetBomb != null)
        {
            // Runs every frame, not only on ticks, so the barrel keeps turning toward a moving
            // bomb.
            FolowTarget();
        }

        if (fireCount <= 0)
        {
            Destroy(gameObject);
            // Destroy is deferred until the end of the frame, so the updates below still run once
            // and publish a count of 0 and no target.
            GameObject.Find("AttackIcon").GetComponent<AttackIcon>().targetBomb = null;
            targetBomb = null;
        }

        GameObject.Find("AutoTurretCount").GetComponent<AutoTurretCount>().autoTurretCount = fireCount;
        GameObject.Find("AutoTurretBG").GetComponent<AutoTurretCount>().autoTurretCount = fireCount;
        GameObject.Find("AttackIcon").GetComponent<AttackIcon>().targetBomb = targetBomb;
    }

    void FolowTarget()
    {
        target = targetBomb.transform.position;
        Vector3 dir = target - transform.position;
        // The angle is measured from the up axis. A direction of (1,0) gives Atan2(-1,0) = -90°,
        // which turns an up-facing sprite to face right.
        float alpha = Mathf.Atan2(-dir.x, dir.y) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(alpha, Vector3.forward);
    }

    void TurnTurret()
    {
        // With integer arguments Random.Range excludes its maximum, so each coordinate is one of
        // -3 to 2.
        target = new Vector3(Random.Range(-3, 3), Random.Range(-3, 3), 0);
        Vector3 dir = target - transform.position;
        float alpha = Mathf.Atan2(-dir.x, dir.y) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(alpha, Vector3.forward);
    }

    private Bomb GetTarget()
    {
        // The search circle has radius 4 and is centred on the world origin, not on the turret.
        Collider2D[] colliders = Physics2D.OverlapCircleAll(Vector2.zero, 4);

        foreach (Collider2D c in colliders)
        {
            // Returns the first collider tagged "Respawn" that carries a Bomb, in the order
            // OverlapCircleAll reports them.
            if (c.gameObject.tag == "Respawn")
            {
                Bomb newBomb = c.gameObject.GetComponent<Bomb>();
                if (newBomb != null)
                {
                    return newBomb;
                }
            }
        }
        return null;
    }

    void TryFire()
    {
        if (targetBomb != null)
        {
            // Each shot sets the target's BombLive flag to false and uses up one shot.
            targetBomb.BombLive = false;
            fireCount -= 1;
        }
    }
}
