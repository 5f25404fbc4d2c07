/*
 * Hands control between two characters. The Switch button toggles which one has
 * Platformer2DUserControl enabled and IdleOnly cleared, and points this object's Camera2DFollow at
 * that one.
 */
using UnityEngine;
using UnityStandardAssets._2D;

public class ChangeCharacters : MonoBehaviour
{
    public GameObject m_char1;
    public GameObject m_char2;

    bool m_firstChar;

    void SwitchCharacters() {

        // After a switch, m_firstChar true means m_char2 holds control. activeOne is the character
        // losing control and inactiveOne is the one gaining it.
        GameObject activeOne = m_firstChar ? m_char2 : m_char1;
        GameObject inactiveOne = m_firstChar ? m_char1 : m_char2;

        m_firstChar = !m_firstChar;

        //activate other character movement
        activeOne.GetComponent<Platformer2DUserControl>().enabled = false;
        inactiveOne.GetComponent<Platformer2DUserControl>().enabled = true;

        //activate other character animation
        activeOne.GetComponent<Animator>().SetBool("IdleOnly", true);
        inactiveOne.GetComponent<Animator>().SetBool("IdleOnly", false);
        
        //switch 2d target of camera
        gameObject.GetComponent<Camera2DFollow>().target = inactiveOne.transform;
    }

    void Start()
    {
        m_firstChar = false;
        // One switch from false at Start means m_char2 always begins in control, whatever the
        // scene had enabled.
        SwitchCharacters();
    }

    void Update()
    {
        if (Input.GetButtonDown("Switch"))
            SwitchCharacters();
    }
}
