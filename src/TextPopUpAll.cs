/*
 * On Start, hands every listed bubble to the target's TextPopUp with a 0.001 second duration. The
 * first one shows and the rest queue, each lasting about one frame.
 */
using UnityEngine;

public class TextPopUpAll : MonoBehaviour
{
    [SerializeField] private GameObject[] m_textbubbles;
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
        for (int i = 0; i < m_textbubbles.Length; i++)
        {
            m_target.gameObject.GetComponent<TextPopUp>().PopUpText(m_textbubbles[i], 0.001f, m_overpop);
            
        }

            
    }
    
}
