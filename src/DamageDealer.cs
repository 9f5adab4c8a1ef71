/*
 * Keeps a list of the ghosts whose colliders are inside this trigger, adding them on enter and
 * removing them on exit. Every listed ghost takes damage each frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageDealer : MonoBehaviour
{
    private List<GhostHealth> ghosts;
    // Start is called before the first frame update
    void Start()
    {
        ghosts = new List<GhostHealth>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        GhostHealth gh = collision.GetComponent<GhostHealth>();
        if (gh != null && !ghosts.Contains(gh))
        {
            ghosts.Add(gh);
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        GhostHealth gh = collision.GetComponent<GhostHealth>();
        if (gh != null && ghosts.Contains(gh))
        {
            ghosts.Remove(gh);
        }
    }

    void Update()
    {
        // Walks the list backwards and skips entries that Unity reports as null, such as ghosts
        // that were already destroyed.
        for (int i = ghosts.Count - 1; i >= 0; i--)
        {
            if (ghosts[i] != null)
                ghosts[i].DealDamage();
        }
        
    }
}
