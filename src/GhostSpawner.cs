/*
 * Counts frame time and spawns a ghost from the prefab at this object's position each time the
 * count passes the spawn interval, then hands the ghost the target.
 */
using UnityEngine;

public class GhostSpawner : MonoBehaviour
{
    public GameObject ghostPrefab;
    public Transform ghostTarget;
    public float spawnInterval = 2f;
    public float currentTime = 0f;

    // Update is called once per frame
    void Update()
    {
        currentTime += Time.deltaTime;
        if (currentTime > spawnInterval)
        {
            currentTime = 0;
            GameObject ghost = Instantiate(ghostPrefab);
            ghost.transform.position = this.transform.position;
            ghost.GetComponent<LinearMovement>().target = ghostTarget;
        }
    }
}
