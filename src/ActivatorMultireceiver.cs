/*
 * Passes a MultiReceiver's state on to one more receiver: every AllIsDone becomes an activate on
 * m_receiver, and NotAnyMoreDone becomes a deactivate.
 */
using UnityEngine;

public class ActivatorMultireceiver : MultiReceiver
{
    [SerializeField] ReceiverObject m_receiver;

    void Start()
    {
        m_receiver.register(gameObject);
    }

    override protected void AllIsDone()
    {
        m_receiver.activate(gameObject);
    }

    override protected void NotAnyMoreDone()
    {
        m_receiver.deactivate(gameObject);
    }
}
