/*
 * Moves a fragment along its local up axis every frame and destroys it on any trigger contact,
 * after 0.3 seconds, or above y 5.5.
 */
using UnityEngine;

public class Shard : MonoBehaviour
{

    private float speed = 0.2f;
    private float lifeTime = 0.3f; 
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Only Respawn-tagged objects that have a Bomb are marked dead; any other contact just
        // removes the shard.
        if ( collision.gameObject.tag == "Respawn" && collision.gameObject.GetComponent<Bomb>() != null)
            collision.gameObject.GetComponent<Bomb>().BombLive = false;
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += transform.up * speed;
        lifeTime -= Time.deltaTime;
        if (lifeTime < 0 || transform.position.y > 5.5f)
            Destroy(gameObject);
    }
}
