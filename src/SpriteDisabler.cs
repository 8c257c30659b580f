/*
 * Shows the target sprite while a Player-tagged collider is inside this trigger and hides it when
 * that collider leaves; other colliders are ignored.
 */
using UnityEngine;

public class SpriteDisabler : MonoBehaviour {

    public GameObject Sprite;
    void OnTriggerExit2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Sprite.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    void OnTriggerEnter2D(Collider2D Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Sprite.GetComponent<SpriteRenderer>().enabled = true;
        }
    }
}
