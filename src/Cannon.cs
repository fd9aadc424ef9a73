/*
 * Tilts the cannon with the vertical input axis and, on Space, fires a projectile from the socket,
 * passing on its launch force and counting each shot for the score.
 */
using UnityEngine;

public class Cannon : MonoBehaviour {
    private void Fire() {
        // While the Fire state is playing, this ignores the press.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Fire")) return;
        fireFx.Play();
        animator.SetTrigger("Fire");
        // The force is set right after spawning, before the projectile's Start uses it.
        Instantiate(projPrefab, socket.transform.position, socket.transform.rotation)
            .GetComponent<ProjectileScript>().force = force;
        // Score.EndLevel reads this count to set the star rating.
        amtFired++;
    }

    void Update() {
        transform.Rotate(Vector3.forward * Input.GetAxis("Vertical") * rotationRate * Time.deltaTime);
        if (Input.GetKeyDown(KeyCode.Space)) 
            Fire();
    }

    public GameObject socket;
    public ParticleSystem fireFx;
    public Animator animator;
    public GameObject projPrefab;

    public int amtFired;
    public float force = 27f;
    public float rotationRate = 90f;
}
