/*
 * Spawns an explosion and removes its object on contact with anything not tagged donotexplode,
 * ground or barrel.
 */
using UnityEngine;

public class ExplodeOnTouch : MonoBehaviour {
    void OnCollisionEnter(Collision other) {
        if (other.gameObject.CompareTag("donotexplode")) return;
        if (other.gameObject.CompareTag("ground")) return;
        if (other.gameObject.CompareTag("barrel")) return;
        
        Instantiate(explosion, transform.position, transform.rotation);
        Destroy(gameObject);
    }

    public GameObject explosion;
}
