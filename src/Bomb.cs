/*
 * Drives one falling bomb. In each unpaused frame it moves down, then reacts to flags that other
 * components set on it, and explodes through one of several routines. HitParticle clears
 * BombNotHit. Chain blasts and EnergyShield clear BombLive. EMP effects clear Enabled. Every
 * explosion routine goes through DamageOrScore, lowers the WaveBombCount that nextWave waits on,
 * and destroys the bomb. Game state lives on the EndlessModeGame component of the object named
 * "Canvas".
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    [HideInInspector]
    private float speed = 0.039f;

    public Sprite sprite_disabled;
    public GameObject explosion;
    public GameObject explosionStandart;
    public GameObject onDieObjects;
    public AudioClip onDieSound;
    /// <summary>
    /// Read only by the fragmentation routine.
    /// </summary>
    public int shardCount;
    /// <summary>
    /// Amount added to Score, or taken from BaseHP, when the bomb goes off; see DamageOrScore.
    /// </summary>
    public float Damage;
    [HideInInspector]
	public bool BombLive = true;
    [HideInInspector]
    public bool BombNotHit = true;
    [HideInInspector]
    public bool Enabled = true;
    // Update is called once per frame
    void Update()
    {
        // While timeScale is 0 (paused), the bomb neither moves nor reacts to its flags.
        if (Time.timeScale > 0)
        {
            if (this.transform.position.y > -2)
            {
                // The bomb falls while above y = -2, and the game component is looked up by name
                // every frame.
                this.transform.position -= new Vector3(0, speed + GameObject.Find("Canvas").GetComponent<EndlessModeGame>().SpeedCount / 100, 0);
            }
            else
            {
                // Reaching the ground counts as unsaved: the plain explosion, which hurts the base
                // unless the bomb was disabled. The return skips the flag checks on a bomb that is
                // being destroyed.
                Explode(false);
                return;
            }
            if(BombLive == false)
            {
                // Checked before BombNotHit, so a bomb that is both tapped and caught in a blast
                // gets the plain, scored explosion.
                StandartExplode(true);
                return;
            }
            if(BombNotHit == false)
            {
                OnHit();
            }
            if(Enabled == false)
            {
                // Only the sprite changes here; Explode and DamageOrScore read Enabled for the
                // effect itself.
                this.GetComponent<SpriteRenderer>().sprite = sprite_disabled;
            }
        }
    }

    /// <summary>
    /// A tap gives the type-specific explosion, one more streak point, and resets the streak
    /// countdown to 5 seconds.
    /// </summary>
    void OnHit()
    {
        Explode(true);
        GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak += 1;
        GameObject.Find("Canvas").GetComponent<EndlessModeGame>().killStreakCD = 5;

    }

    /// <summary>
    /// save true means the player killed the bomb. The routine is picked by a substring of the
    /// object name, which still matches copies whose names Instantiate extends. Disabled bombs and
    /// every unsaved explosion fall back to StandartExplode.
    /// </summary>
    public void Explode(bool save)
    {
        if(save == true)
        {
            if (this.gameObject.name.Contains("Bomb_Deton") && Enabled)
            {
                StandartExplode_Detonating(save);
            }
            else if (this.gameObject.name.Contains("Bomb_Frag") && Enabled)
            {
                StandartExplode_Fragmentation(save);
            }
            else if (this.gameObject.name.Contains("Bomb_EMP") && Enabled)
            {
                StandartExplode_EMP(save);
            }
            else if (this.gameObject.name.Contains("Bomb_Cumul") && Enabled)
            {
                StandartExplode_Cumulative(save);
            }
            else if (this.gameObject.name.Contains("Bomb_Cass") && Enabled)
            {
                StandartExplode_Cassette(save);
            }
            else
            {
                StandartExplode(save);
            }
        }
        else
        {
            StandartExplode(save);
        }
    }

    /// <summary>
    /// Saved or disabled bombs add Damage to Score, doubled if the bomb was never tapped: with
    /// Damage 10, a tap scores 10 and a chain kill scores 20. Other bombs cost the base Damage HP
    /// and two streak points, but only while BaseHP is above 0.
    /// </summary>
    void DamageOrScore(bool save)
    {
        if (save == true || Enabled == false)
        {
            GameObject.Find("Canvas").GetComponent<EndlessModeGame>().Score += Damage;
            if (BombNotHit == true)
            {
                GameObject.Find("Canvas").GetComponent<EndlessModeGame>().Score += Damage;
            }
        } else if (GameObject.Find("Canvas").GetComponent<EndlessModeGame>().BaseHP > 0)
        {
            GameObject.Find("Canvas").GetComponent<EndlessModeGame>().BaseHP -= Damage;
            GameObject.Find("Canvas").GetComponent<EndlessModeGame>().KillStreak -= 2;
        } 
    }

    void StandartExplode(bool save)
    {
        DamageOrScore(save);
        // One fewer bomb is left in the wave; nextWave starts the next wave when this count
        // reaches 0.
        GameObject.Find("Canvas").GetComponent<EndlessModeGame>().WaveBombCount -= 1;
        Instantiate(explosionStandart, this.transform.position, this.transform.rotation);
        if (onDieSound != null)
        {
            AudioSource.PlayClipAtPoint(onDieSound, transform.position);
        }
        Destroy(gameObject);
    }

    void StandartExplode_Detonating(bool save)
    {
        DamageOrScore(save);
        GameObject.Find("Canvas").GetComponent<EndlessModeGame>().WaveBombCount -= 1;
        Instantiate(explosion, this.transform.position, this.transform.rotation);
        if (onDieSound != null)
        {
            AudioSource.PlayClipAtPoint(onDieSound, transform.position);
        }
        // Flags bombs within 1 unit, and they go off in their own Update.
        ExplosionDamage(transform.position, 1);
        Destroy(gameObject);
    }

    /// <summary>
    /// Marks every Bomb on a "Respawn"-tagged object inside the circle as BombLive = false. Those
    /// bombs then take the plain scored explosion, so a chain does not set off their own special
    /// effects.
    /// </summary>
    void ExplosionDamage(Vector2 center, float radius)
    {
        Collider2D[] hitColliders = Physics2D.OverlapCircleAll(center, radius);
        int i = 0;
        while (i < hitColliders.Length)
        {
            if (hitColliders[i].gameObject.tag == "Respawn")
            {
                Bomb bombInRadius = hitColliders[i].gameObject.GetComponent<Bomb>();
                if (bombInRadius != null)
                {
                    bombInRadius.BombLive = false;
                }
            }
            i++;
        }
    }

    void StandartExplode_Fragmentation(bool save)
    {
        DamageOrScore(save);
        GameObject.Find("Canvas").GetComponent<EndlessModeGame>().WaveBombCount -= 1;
        Instantiate(explosion, this.transform.position + new Vector3(0, 0, 0.2f), this.transform.rotation);
        // This is integer division, so shardCount 0 throws and 7 gives a step of 51. The loop
        // spawns shardCount shards starting at 180 degrees.
        float angleStep = 360 / shardCount;
        float angle = 180f;
        for (int i = 0; i < shardCount; i++)
        {
            if(onDieObjects != null)
            {
                // Each shard is rotated about z. With shardCount 4 the step is 90, so the shards
                // point at 180, 270, 360 and 450 degrees.
                Instantiate(onDieObjects, this.transform.position, Quaternion.Euler(new Vector3(0, 0, angle)));
            }
            angle += angleStep;
        }
        if (onDieSound != null)
        {
            AudioSource.PlayClipAtPoint(onDieSound, transform.position);
        }
        Destroy(gameObject);
    }

    void StandartExplode_Cumulative(bool save)
    {
        DamageOrScore(save);
        GameObject.Find("Canvas").GetComponent<EndlessModeGame>().WaveBombCount -= 1;
        Instantiate(explosion, this.transform.position + new Vector3(0, 0, 0.2f), this.transform.rotation);
        if (onDieObjects != null)
        {
            // The follow-up object is placed 2 units below the bomb.
            Instantiate(onDieObjects, this.transform.position + new Vector3(0, -2, 0), this.transform.rotation);
        }
        if (onDieSound != null)
        {
            AudioSource.PlayClipAtPoint(onDieSound, transform.position);
        }
        Destroy(gameObject);
    }

    void StandartExplode_EMP(bool save)
    {
        DamageOrScore(save);
        GameObject.Find("Canvas").GetComponent<EndlessModeGame>().WaveBombCount -= 1;
        Instantiate(explosionStandart, this.transform.position, this.transform.rotation);
        if (onDieObjects != null)
        {
            Instantiate(onDieObjects, this.transform.position, this.transform.rotation);
        }
        if (onDieSound != null)
        {
            AudioSource.PlayClipAtPoint(onDieSound, transform.position);
        }
        // Disables bombs within 2.1 units, after the effect objects are spawned.
        EMPDamage(transform.position, 2.1f);
        Destroy(gameObject);
    }

    /// <summary>
    /// Sets Enabled = false on bombs in the circle without destroying them, so they keep falling
    /// and later score instead of hurting the base.
    /// </summary>
    void EMPDamage(Vector2 center, float radius)
    {
        Collider2D[] hitColliders = Physics2D.OverlapCircleAll(center, radius);
        int i = 0;
        while (i < hitColliders.Length)
        {
            if (hitColliders[i].gameObject.tag == "Respawn")
            {
                Bomb bombInRadius = hitColliders[i].gameObject.GetComponent<Bomb>();
                if (bombInRadius != null)
                {
                    bombInRadius.Enabled = false;
                }
            }
            i++;
        }
    }
    void StandartExplode_Cassette(bool save)
    {
        DamageOrScore(save);
        GameObject.Find("Canvas").GetComponent<EndlessModeGame>().WaveBombCount -= 1;
        Instantiate(explosion, this.transform.position, this.transform.rotation);
        if (onDieSound != null)
        {
            AudioSource.PlayClipAtPoint(onDieSound, transform.position);
        }
        // The circle reaches 1 unit, but CassetteDamage keeps only bombs within 0.4 vertically.
        CassetteDamage(transform.position, 1);
        Destroy(gameObject);
    }

    void CassetteDamage(Vector2 center, float radius)
    {
        Collider2D[] hitColliders = Physics2D.OverlapCircleAll(center, radius);
        int i = 0;
        while (i < hitColliders.Length)
        {
            if (hitColliders[i].gameObject.tag == "Respawn")
            {
                Bomb bombInRadius = hitColliders[i].gameObject.GetComponent<Bomb>();
                // The band test is strict, so a bomb exactly 0.4 above or below the center is left
                // alone and the blast clears a horizontal strip.
                if (bombInRadius != null && hitColliders[i].gameObject.transform.position.y < center.y + 0.4f && hitColliders[i].gameObject.transform.position.y > center.y - 0.4f)
                    {
                        bombInRadius.BombLive = false;
                    }
            }
            i++;
        }
    }
}
