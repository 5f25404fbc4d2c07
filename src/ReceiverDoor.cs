/*
 * Hides the object on activate and shows it on deactivate, or the reverse when m_invert is set.
 */
using UnityEngine;

public class ReceiverDoor : ReceiverObject
{
    [SerializeField] bool m_invert;

    /// <summary>
    /// Each call sets the state outright, so repeated activates leave it unchanged.
    /// </summary>
    public override void activate(GameObject go)
    {
        base.activate(go);

        if (m_invert)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public override void deactivate(GameObject go)
    {
        base.deactivate(go);

        if (m_invert)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }

    }
}
