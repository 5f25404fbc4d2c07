/*
 * A door driven by a MultiReceiver. Any activate shows the half-open sprite and re-enables a
 * hidden door, and all activators active hides it. Losing that state shows it half-open again.
 */
using UnityEngine;

public class MultiReceiverDoor : MultiReceiver
{
    [SerializeField] GameObject m_noReset;
    [SerializeField] Sprite m_halfOpen;

    bool m_active = true;

    void SetToOpen()
    {
        m_active = false;
        gameObject.SetActive(false);
    }

    void SetToHalfOpen()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = m_halfOpen;

        if (!m_active)
        {
            m_active = true;
            gameObject.SetActive(true);
        }
    }

    override protected void AllIsDone()
    {
        base.AllIsDone();
        SetToOpen();
    }

    override protected void NotAnyMoreDone()
    {
        base.NotAnyMoreDone();
        SetToHalfOpen();
    }

    public override void activate(GameObject go)
    {
        SetToHalfOpen();
        base.activate(go);
    }

    override public void deactivate(GameObject go)
    {
        // Ignoring m_noReset's deactivate keeps its flag set, so after one activation it always
        // counts as active.
        if (go != m_noReset)
            base.deactivate(go);
    }
}
