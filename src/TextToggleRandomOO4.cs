/*
 * Picks one of four bubbles at random and shows it for two seconds on the target's TextPopUp. This
 * happens on both activate and deactivate, under one shared cooldown.
 */
using UnityEngine;

public class TextToggleRandomOO4 : ReceiverObject
{
    [SerializeField] GameObject m_textbubble0;
    [SerializeField] GameObject m_textbubble1;
    [SerializeField] GameObject m_textbubble2;
    [SerializeField] GameObject m_textbubble3;
    [SerializeField] private GameObject m_target;
    [SerializeField] private bool m_overpop;
    private float m_lastSent;
    private GameObject m_textbubble;
    [SerializeField] private float m_cooldown = 2.5f;

    // Use this for initialization
    void Start()
    {
        m_lastSent = -m_cooldown;
    }

	void PopText()
    {
        // Random.value can return 1.0, which gives 4. The default case maps 4 to bubble 3, the
        // same as 3.
        int textbox = (int) (Random.value*4);
        switch (textbox)
        {
            case 0:
                m_textbubble = m_textbubble0;
                break;
            case 1:
                m_textbubble = m_textbubble1;
                break;
            case 2:
                m_textbubble = m_textbubble2;
                break;
            default:
                m_textbubble = m_textbubble3;
                break;

        }
        // The pick above happens even when the cooldown then blocks the pop. Only a pop that is
        // shown resets the timer.
        if (m_lastSent + m_cooldown <= Time.time)
        {
            Debug.Log("Pop: " + m_textbubble);
            m_target.gameObject.GetComponent<TextPopUp>().PopUpText(m_textbubble, 2f, m_overpop);
            m_lastSent = Time.time;
        }
    }
    public override void activate(GameObject go)
    {
        base.activate(go);
        PopText();
    }
    public override void deactivate(GameObject go)
    {
        base.deactivate(go);
        PopText();
    }
    /// <summary>
    /// Adds nothing to the base registration.
    /// </summary>
    public override void register(GameObject go)
    {
        base.register(go);
    }

}
