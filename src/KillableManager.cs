/*
 * Keeps a respawn point, first the start position and later any value from SetRespawnPoint, and
 * Kill moves the object straight back to it.
 */
using UnityEngine;

public class KillableManager : MonoBehaviour
{
    Vector2 m_respawnPoint;

    // Use this for initialization
    void Start()
    {
        m_respawnPoint = gameObject.transform.position;
    }

    public void Kill()
    {
        Debug.Log("KillableManager: " + gameObject + " died");
        gameObject.transform.position = m_respawnPoint;
    }

    public void SetRespawnPoint(Vector3 newRespawn)
    {
        // The point is stored as a Vector2, so z is 0 after a respawn.
        m_respawnPoint = newRespawn;
    }
}
