/*
 * Keeps two receivers in step from one trigger zone. Both receivers register this object at Start.
 * A player-tagged CircleCollider2D entering activates both, and the same collider leaving
 * deactivates both.
 */
using UnityEngine;

public class ActivatorDoubleTrigger : MonoBehaviour
{

    [SerializeField] ReceiverObject m_receiver; //always put the bigger door in the 2nd slot
    [SerializeField] ReceiverObject m_receiver2;

    void Start()
    {
        m_receiver.register(gameObject);
        m_receiver2.register(gameObject);
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // The exact type compare ignores other collider types, and subclasses, on the player, so
        // only its CircleCollider2D sends calls. Both receivers must be assigned before either is
        // called.
        if (m_receiver != null && m_receiver2 != null &&  collider.GetType() == typeof(CircleCollider2D))
        {
            if (collider.gameObject.tag == "Player")
            {
                m_receiver.activate(gameObject);
                m_receiver2.activate(gameObject);
            }
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (m_receiver != null && m_receiver2 != null && collider.GetType() == typeof(CircleCollider2D))
        {
            if (collider.gameObject.tag == "Player")
            {
                m_receiver.deactivate(gameObject);
                m_receiver2.deactivate(gameObject);
            }
        }
    }
}
