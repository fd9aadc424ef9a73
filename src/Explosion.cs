/*
 * Plays its effect, pushes each rigidbody whose collider enters its trigger, and removes itself
 * after one second; colliders not tagged Crown, barrel or projectile are then removed.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
    void Start() {
        explosionFx.Play();
        
        // Zero means unset, so the sphere collider's radius sets the force falloff.
        if (radius == 0) {
            radius = GetComponent<SphereCollider>().radius;
            print(radius);
        }

        Invoke("DestroySelf", 1f);
    }

    void OnTriggerEnter(Collider other) {
        var body = other.GetComponent<Rigidbody>();
        if (body == null) body = other.GetComponentInParent<Rigidbody>();
        if (body == null) return;
        
        body.AddExplosionForce(force, transform.position, radius, modifier, ForceMode.VelocityChange);
        
        if (other.gameObject.CompareTag("Crown")) return;
        if (other.gameObject.CompareTag("barrel")) return;
        if (other.gameObject.CompareTag("projectile")) return;
        
        // A body found only on a parent is replaced by one on each direct child of that parent, so
        // the pieces then move separately.
        if (other.GetComponent<Rigidbody>() == null) {
            Destroy(body);
            
            foreach (Transform child in other.gameObject.transform.parent.GetComponentInChildren<Transform>())
                child.gameObject.AddComponent<Rigidbody>();
        }
        Destroy(other);
    }

    void DestroySelf() {
        Destroy(gameObject);
    }
    
    public ParticleSystem explosionFx;
    public float force = 1f, modifier = 1f, radius;
}
