using UnityEngine;

/// <summary>
/// Each Interact press while the player stands in the area flips the receiver between active and
/// inactive.
/// </summary>
public class ActivatorToggle : MonoBehaviour
{

    [SerializeField] ReceiverObject m_receiver;
    [SerializeField] bool m_invert;

    bool m_active = false;

    /// <summary>
    /// Latched in Update because GetButtonDown is true for one frame only, while OnTriggerStay2D
    /// runs on physics steps; a press holds until a physics step has passed.
    /// </summary>
    bool m_pressedInteract;
    bool m_physicsStepped;

    // Use this for initialization
    void Start()
    {
        m_receiver.register(gameObject);
        // An inverted toggle starts in the active state.
        if (m_invert)
        {
            m_receiver.activate(gameObject);
            m_active = true;
        }
    }

    void FixedUpdate()
    {
        m_physicsStepped = true;
    }

    void Update()
    {
        if (Input.GetButtonDown("Interact"))
            m_pressedInteract = true;
        else if (m_physicsStepped)
            m_pressedInteract = false;
        m_physicsStepped = false;
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        // Cleared below after one flip, so a press toggles once.
        if (m_receiver != null && m_pressedInteract && collider.gameObject.tag == "Player" && collider.GetType() == typeof(CircleCollider2D))
        {
            if (m_active == false)
            {
                m_receiver.activate(gameObject);
                m_active = true;
            }
            else
            {
                m_receiver.deactivate(gameObject);
                m_active = false;
            }
            m_pressedInteract = false;
        }
    }
}
