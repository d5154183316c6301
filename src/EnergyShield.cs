/*
 * A temporary shield that makes every bomb touching it go off as a save. It disappears after 5
 * bomb hits, after 10 seconds, or when LifeTime runs out, whichever comes first.
 */
using UnityEngine;

public class EnergyShield : MonoBehaviour {
    public int Count;
    public Sprite layer_normal;
    public Sprite layer_damaged;
    public float LifeTime = 240;

    void Start()
    {
        Destroy(this.gameObject, 10.0f);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Respawn" && collision.gameObject.GetComponent<Bomb>() != null)
        {
            collision.gameObject.GetComponent<Bomb>().BombLive = false;
            Count++;
        }

        // The fourth hit shows the damaged sprite; this check runs on every trigger, bomb or not.
        if (Count == 4)
        {
            GetComponent<SpriteRenderer>().sprite = layer_damaged;
        }

        if (Count >= 5)
        {
            Destroy(this.gameObject);
        }
    }

    void Update()
    {
        if (LifeTime > 0)
        {
            LifeTime -= Time.deltaTime;
        }
        if (LifeTime <= 0)
        {
            Destroy(this.gameObject);
        }
        // Pulses the scale between 0.795 and just under 0.805.
        float scale = Mathf.PingPong(Time.time * 0.8f, 0.00999999f) + 0.795f;
        this.transform.localScale = new Vector3(scale, scale, 1);
    }
}
