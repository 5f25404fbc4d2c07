/*
 * Base for receivers: register, activate and deactivate do nothing unless a subclass overrides
 * them.
 */
using UnityEngine;

public class ReceiverObject : MonoBehaviour
{
    public virtual void register(GameObject go)
    {
    }

    public virtual void activate(GameObject go)
    {
    }

    public virtual void deactivate(GameObject go)
    {
    }
}
