/*
 * Calls Kill on the KillableManager of any Player-tagged object that collides with this object or
 * enters its trigger.
 */
using UnityEngine;

public class Killer : MonoBehaviour
{

    void OnCollisionEnter2D(Collision2D collider)
    {
        if(collider.gameObject.CompareTag("Player"))
        {
            collider.gameObject.GetComponent<KillableManager>().Kill();
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("Player"))
        {
            collider.gameObject.GetComponent<KillableManager>().Kill();
        }
    }
}
