/*
 * Each damage call lowers health by the frame time and stuns the ghost. When health drops below
 * zero, it plays the death sound and animation and removes the ghost one second later.
 */
using UnityEngine;

public class GhostHealth : MonoBehaviour
{
    public float health;
    public AudioClip deathSound;

    private LinearMovement movement;
    private bool isDead = false;

    void Awake()
    {
        movement = GetComponent<LinearMovement>();
    }

    public void DealDamage()
    {
        if (isDead) return;
        health -= Time.deltaTime;
        if (health < 0)
        {
            Debug.Log("rip");
            AudioSource.PlayClipAtPoint(deathSound, this.transform.position);
            movement.animator.SetBool("Death", true);
            isDead = true;
            Destroy(gameObject, 1f);
        }

        movement.Stun();
    }
}
