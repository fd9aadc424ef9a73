/*
 * When the crown hits ground-tagged colliders, it spawns an explosion and ends the level; removing
 * only this component stops any repeat call.
 */
using UnityEngine;

public class Crown : MonoBehaviour {
    void OnCollisionEnter(Collision collision) {
        if (!explosion || !score) return;
        if (!collision.gameObject.CompareTag("ground")) return;
        
        Instantiate(explosion, transform.position, transform.rotation);
        score.EndLevel();
        Destroy(this);
    }
    
    public GameObject explosion;
    public Score score;
}
