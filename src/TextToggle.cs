/*
 * On each activate, shows one bubble for two seconds on the target's TextPopUp and ignores
 * activations that fall inside the cooldown.
 */
using UnityEngine;

public class TextToggle : ReceiverObject
{
    [SerializeField] private GameObject m_textbubble;
    [SerializeField] private GameObject m_target;
    [SerializeField] private bool m_overpop;
    private float m_lastSent;
    [SerializeField] private float m_cooldown = 2.5f;

    // Use this for initialization
    void Start()
    {
        // Lets the first call pass even at time zero. With a cooldown of 2.5, a pop at time 1
        // blocks any other until 3.5.
        m_lastSent = -m_cooldown;
    }
    void PopText()
    {
        if (m_lastSent + m_cooldown <= Time.time)
        {
            m_target.gameObject.GetComponent<TextPopUp>().PopUpText(m_textbubble, 2f, m_overpop);
            m_lastSent = Time.time;
        }
    }

    public override void activate(GameObject go)
    {
        base.activate(go);
        PopText();
    }

}
