/*
 * Parents any 2D collider inside this object's trigger to it so the collider moves along, then
 * detaches it on exit.
 */
using UnityEngine;

public class MovePlayerWithPlatform : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collider)
    {
        collider.transform.parent = transform;
    }

    void OnTriggerStay2D(Collider2D collider)

    {
        collider.transform.parent = transform;
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        // Detaching to null moves the collider to the scene root, not back under any earlier
        // parent.
        collider.transform.parent = null;
    }
}
