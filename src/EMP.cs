/*
 * A short-lived trigger that disables every bomb it touches, then destroys itself after LifeTime
 * seconds (0.1 by default).
 */
using UnityEngine;

public class EMP : MonoBehaviour {

    public float LifeTime = 0.1f;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Respawn" && collision.gameObject.GetComponent<Bomb>() != null)
        {
            collision.gameObject.GetComponent<Bomb>().Enabled = false;
        }
    }

    // Update is called once per frame
    void Update () {
        if(LifeTime > 0)
        {
            // deltaTime is 0 while paused, so the effect lasts until play resumes.
            LifeTime -= Time.deltaTime;
        }
        if(LifeTime <= 0)
        {
            Destroy(this.gameObject);
        }
	}
}
