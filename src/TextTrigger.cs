/*
 * Shows a bubble over the player for two seconds when the player's circle collider enters this
 * trigger or collides with this object. Both paths share one cooldown.
 */
using UnityEngine;

public class TextTrigger : MonoBehaviour
{
    [SerializeField] private GameObject m_textbubble;
    [SerializeField] private bool m_overpop;
    private float m_lastSent;
	[SerializeField] private float m_cooldown = 2.5f;

    // Use this for initialization
    void Start()
    {
        m_lastSent = -m_cooldown;
    }
	
    
	void OnTriggerEnter2D(Collider2D collider)
	{
		// The exact type check skips the player's other colliders, and it also skips subclasses of
		// CircleCollider2D.
		if(collider.gameObject.tag == "Player" && collider.GetType() == typeof(CircleCollider2D) 
            && m_lastSent + m_cooldown <= Time.time)
		{
			collider.gameObject.GetComponent<TextPopUp>().PopUpText(m_textbubble, 2f, m_overpop);
            m_lastSent = Time.time;
		}
	}
	void OnCollisionEnter2D(Collision2D collider)
	{
		if(collider.gameObject.tag == "Player" && collider.collider.GetType() == typeof(CircleCollider2D)
           && m_lastSent + m_cooldown <= Time.time)
		{
			collider.gameObject.GetComponent<TextPopUp>().PopUpText(m_textbubble, 2f, m_overpop);
            m_lastSent = Time.time;
		}
	}
}
