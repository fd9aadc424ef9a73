/*
 * Launched forward at start with the force Cannon sets; on any collision it spawns an explosion,
 * deletes a Castle-tagged object it hit, and removes itself.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class ProjectileScript : MonoBehaviour {
    void Start() {
        smokeFx.Play();
        rigidbody = GetComponent<Rigidbody>();
        // VelocityChange ignores mass, so force acts as launch speed.
        rigidbody.AddForce(force * transform.forward, ForceMode.VelocityChange);
    }

    void OnCollisionEnter(Collision other) {
        Instantiate(explosion, transform.position, transform.rotation);
        
        if (other.gameObject.CompareTag("Castle"))
            Destroy(other.gameObject);
        
        Destroy(gameObject);
    }

    private Rigidbody rigidbody;
    public ParticleSystem smokeFx;
    public float force = 5f;
    public GameObject explosion;
}
