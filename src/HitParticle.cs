/*
 * A brief trigger spawned at a click that marks the bombs it touches as tapped. Each bomb then
 * explodes as a save and raises the streak.
 */
using UnityEngine;

public class HitParticle : MonoBehaviour {

    private float lifeTime = 0.05f;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Respawn" && collision.gameObject.GetComponent<Bomb>() != null)
        {
            collision.gameObject.GetComponent<Bomb>().BombNotHit = false;
        }
    }

    // Update is called once per frame
    void Update () {
        lifeTime -= Time.deltaTime;
        // Also removed once above y = 5.5.
        if(lifeTime < 0 || this.transform.position.y > 5.5f)
        {
            Destroy(this.gameObject);
        }
	}
}
