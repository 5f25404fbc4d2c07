/*
 * Moves the KillableManager respawn point of any Player-tagged object that collides with or enters
 * this object to this object's position.
 */
using UnityEngine;

public class RespawnPoint : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            // KillableManager stores the point as a Vector2, so z is dropped.
            collider.gameObject.GetComponent<KillableManager>().SetRespawnPoint(gameObject.transform.position);
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            collider.gameObject.GetComponent<KillableManager>().SetRespawnPoint(gameObject.transform.position);
        }
    }
}
