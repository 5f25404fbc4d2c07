/*
 * Walks the object along x every physics step. When it collides with anything not tagged Ground or
 * Player, it turns round and mirrors its x scale.
 */
using UnityEngine;

public class WalkTilCollision : MonoBehaviour
{

    private int m_currDirRight;
    [SerializeField] private bool m_startToTheRight = true;

    [SerializeField] private float m_speed = 1f;

	// Use this for initialization
	void Start ()
    {
        m_currDirRight = m_startToTheRight ? 1 : -1;
        // Starting right flips the scale once, so the scale sign and the direction stay paired
        // through later turns.
        if (m_startToTheRight)
        {
            Vector2 currLocalScale = gameObject.transform.localScale;
            currLocalScale.x *= -1;
            gameObject.transform.localScale = currLocalScale;
        }
	}
	
	void FixedUpdate ()
    {
        Vector2 currPos = gameObject.transform.position;
        // m_speed is added once per physics step and is not scaled by time, so it is units per
        // step.
        currPos.x += m_speed * m_currDirRight;
        gameObject.transform.position = currPos;

        // Resetting the rotation every step keeps collisions from tipping the walker over.
        gameObject.transform.rotation = Quaternion.identity;
	}

    void HitSomething()
    {
        m_currDirRight *= -1;
        Vector2 currLocalScale = gameObject.transform.localScale;
        currLocalScale.x *= -1;
        gameObject.transform.localScale = currLocalScale;
    }

    void OnCollisionEnter2D(Collision2D collider)
    {
        if (collider.gameObject.tag != "Ground" && collider.gameObject.tag != "Player")
            HitSomething();
    }
}
