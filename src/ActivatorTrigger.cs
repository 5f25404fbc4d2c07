/*
 * Activates one receiver while a player-tagged CircleCollider2D is inside this trigger and
 * deactivates it on exit, after registering with it at Start.
 */
using UnityEngine;

public class ActivatorTrigger : MonoBehaviour
{

    [SerializeField] ReceiverObject m_receiver;

    // Use this for initialization
    void Start ()
    {
        m_receiver.register(gameObject);
	}
	
    void OnTriggerEnter2D (Collider2D collider)
    {
        // The exact type compare means other collider types on the player, subclasses included,
        // send no extra activate or deactivate.
        if (m_receiver != null &&  collider.GetType() == typeof(CircleCollider2D))
        {
            if (collider.gameObject.tag == "Player")
            {
                m_receiver.activate(gameObject);
            }
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (m_receiver != null && collider.GetType() == typeof(CircleCollider2D))
        {
            if (collider.gameObject.tag == "Player")
            {
                m_receiver.deactivate(gameObject);
            }
        }
    }
}
