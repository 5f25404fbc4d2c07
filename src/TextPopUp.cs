/*
 * Shows speech-bubble objects over this object one at a time. PopUpText parents a bubble here and
 * starts its timer, or queues it if one is already showing. Update counts the timer down each
 * frame and keeps the bubble at its offset. When the timer runs out, PopDownText moves the bubble
 * to the scene object named SpeechBubbles and shows the next queued bubble. With overpop, a new
 * bubble cuts in ahead of the one being shown.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextPopUp : MonoBehaviour
{
    /// <summary>
    /// Pairs a bubble object with the object it sits over, its display time and its x/y offset from
    /// that object.
    /// </summary>
    protected class TextBubble
    {
        public GameObject m_textbubble;
        public GameObject m_parent;
        public float m_duration;
        public Vector2 m_position;
        public bool m_overpop;
        
        public TextBubble(GameObject textbubble, GameObject parent, float duration, Vector2 position, bool overpop)
        {
            m_textbubble = textbubble;
            m_parent     = parent;
            m_duration   = duration;
            m_position   = position;
            m_overpop    = overpop;
        }

        /// <summary>
        /// Sets the bubble's world x and y to the parent's position plus the offset, and keeps the
        /// bubble's own z.
        /// </summary>
        public void Align()
        {
            Vector3 vec = m_textbubble.transform.position; 
            vec.x = m_position.x + m_parent.transform.position.x;
            vec.y = m_position.y + m_parent.transform.position.y;
            m_textbubble.transform.position = vec;
        }
    }
    private bool m_alreadyDisplaying;
    private TextBubble m_curTextBubble;
    private List<TextBubble> m_waitingSprites = new List<TextBubble>();
    private float m_timeLeft;
    public void PopUpText(GameObject textbubble, float duration, bool overpop=false)
    {
        // The offset is the full height and width of this object's sprite bounds, so the bubble
        // sits up and to the right by one sprite size.
        float middle_of_bubble_y = gameObject.GetComponent<SpriteRenderer>().bounds.size.y;
        float middle_of_bubble_x = gameObject.GetComponent<SpriteRenderer>().bounds.size.x;
        PopUpText(textbubble, duration, new Vector2(middle_of_bubble_x, middle_of_bubble_y), overpop);
    }
    public void PopUpText(GameObject textbubble, float duration, float x, float y, bool overpop=false)
    {
        PopUpText(textbubble, duration, new Vector2(x, y), overpop);
    }
    public void PopUpText(GameObject textbubble, float duration, Vector2 position, bool overpop=false)
    {
        if (!m_alreadyDisplaying)
        {
            m_curTextBubble = new TextBubble(textbubble, gameObject, duration, position, overpop);
            m_curTextBubble.m_textbubble.transform.parent = gameObject.transform;
            m_curTextBubble.Align();
            m_timeLeft = duration;
            m_alreadyDisplaying = true;
        }
        else if (!overpop)
            m_waitingSprites.Add(new TextBubble(textbubble, gameObject, duration, position, overpop));
        else
        {
            // With overpop, the shown bubble goes back to the end of the queue rather than being
            // dropped. The new one goes to the head, so it shows at once, since PopDownText starts
            // the queue head first.
            m_waitingSprites.Add(m_curTextBubble);
            m_waitingSprites.Insert(0, new TextBubble(textbubble, gameObject, duration, position, overpop));
            // Example: A is shown and the queue is [B]. An overpop C makes the queue [C, B, A],
            // and PopDownText then shows C, leaving [B, A].
            PopDownText();
        }

    }
    void Update()
    {
        if (m_alreadyDisplaying)
            TickBubbles();
    }
    void TickBubbles()
    {
            m_timeLeft -= Time.deltaTime;
        if (m_timeLeft <= 0)
        {
            PopDownText();
        }
        else
        {
            m_curTextBubble.Align();
        }
    }

    /// <summary>
    /// The displaying flag is cleared before the queue head is popped, so the nested PopUpText
    /// shows that bubble at once instead of queueing it again.
    /// </summary>
    void PopDownText()
    {
        m_curTextBubble.m_textbubble.transform.parent = GameObject.Find("SpeechBubbles").transform;
        m_curTextBubble.m_textbubble.transform.position = new Vector3(0,0);
        m_curTextBubble.m_textbubble.transform.localPosition = new Vector3(0,0);
        m_curTextBubble = null;
        m_alreadyDisplaying = false;
        if (m_waitingSprites.Count > 0) {

            TextBubble tb = m_waitingSprites[0];
            m_waitingSprites.Remove(tb);
            PopUpText(tb.m_textbubble, tb.m_duration, tb.m_position, tb.m_overpop);
        }
        
        
    }
}
