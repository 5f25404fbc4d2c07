/*
 * Hides the object on activate, or shows it when m_invert is set; deactivate changes nothing, so
 * the first activation's state stays.
 */
using UnityEngine;

public class ReceiverDoorOpenOnce : ReceiverObject
{
    [SerializeField] bool m_invert;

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
    }
}
