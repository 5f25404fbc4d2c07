/*
 * On Start, sends four bubbles to the target's TextPopUp for half a second each. Without overpop
 * they queue and play in order over about two seconds.
 */
using UnityEngine;

public class TextPopUpAll4 : MonoBehaviour
{
    [SerializeField] GameObject m_textbubble0;
    [SerializeField] GameObject m_textbubble1;
    [SerializeField] GameObject m_textbubble2;
    [SerializeField] GameObject m_textbubble3;
    [SerializeField] private GameObject m_target;
    [SerializeField] private bool m_overpop;
    [SerializeField] private float m_lastSent;
    // Use this for initialization
    void Start()
    {
        PopText();
    }
    void PopText()
    {
        // With overpop, each call cuts ahead of the shown bubble, so the order shown becomes 3, 0,
        // 1, 2.
        m_target.gameObject.GetComponent<TextPopUp>().PopUpText(m_textbubble0, 0.5f, m_overpop);
        m_target.gameObject.GetComponent<TextPopUp>().PopUpText(m_textbubble1, 0.5f, m_overpop);
        m_target.gameObject.GetComponent<TextPopUp>().PopUpText(m_textbubble2, 0.5f, m_overpop);
        m_target.gameObject.GetComponent<TextPopUp>().PopUpText(m_textbubble3, 0.5f, m_overpop);
            
    }
    
}
