/*
 * Like a plain trigger, but only m_specified, and only while it is tagged Player, activates the
 * receiver on entering and deactivates it on leaving.
 */
using UnityEngine;

public class ActivatorTriggerSpecific : MonoBehaviour
{

    [SerializeField] ReceiverObject m_receiver;
    [SerializeField] GameObject m_specified;

    // Use this for initialization
    void Start()
    {
        m_receiver.register(gameObject);
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        // There is no collider type filter here, so each collider on m_specified that enters sends
        // its own activate.
        if (m_receiver != null && collider.gameObject == m_specified && collider.gameObject.tag == "Player")
        {
            m_receiver.activate(gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D collider)
    {
        if (m_receiver != null && collider.gameObject == m_specified && collider.gameObject.tag == "Player")
        {
            m_receiver.deactivate(gameObject);
        }
    }
}
