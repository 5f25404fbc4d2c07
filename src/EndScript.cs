/*
 * Plays the ending as a stage machine held in m_counter and stepped by Update. The stages wait for
 * the characters' sprite, hide the ground, stop the animator on that sprite, show the first text,
 * fade the second text in, then fade m_endPicture in. Each even value runs its stage once. OnGUI
 * draws full-screen textures from the flags those stages set.
 */
using UnityEngine;

public class EndScript : MonoBehaviour
{

    int m_counter = 0;

    /// <summary>
    /// GUI.depth draws lower values on top, so -1000 keeps these textures above other OnGUI output.
    /// </summary>
    int drawDepth = -1000;
    [SerializeField] Texture2D m_endPicture;
    [SerializeField] Texture2D m_Text1;
    [SerializeField] Texture2D m_Text2;
    bool m_guiText1;
    bool m_guiText2;
    bool m_guiText3;

    bool m_guiFadeIn;
    bool m_guiFadeOut;
    float alpha;
    [SerializeField]
    GameObject m_characters;
    [SerializeField]
    Sprite m_spriteToStopAt;
    [SerializeField]
    GameObject m_groundToRemove;




    [SerializeField]
    float m_waitForText1 = 2.0f;
    [SerializeField]
    float m_durationText1 = 1.5f;
    [SerializeField]
    float m_speedFadeIn = 0.2f;
    [SerializeField]
    float m_durationText2 = 1.5f;
    [SerializeField]
    float m_speedFadeOut = 0.2f;
    [SerializeField]
    float m_waitAfterText2 = 2.0f;

    /// <summary>
    /// Odd counter values are waiting states that Update's switch ignores. With m_waitForText1 = 2,
    /// stage 4 moves to 5 at once and to 6 two seconds later.
    /// </summary>
    void WaitForSeconds(float duration)
    {
        IncCounter();
        // Invoke finds the method by its name string, so renaming IncCounter silently stops every
        // wait.
        Invoke("IncCounter", duration);
    }

    void IncCounter()
    {
        m_counter++;
    }

    void SwitchTo(GameObject to)
    {
        gameObject.GetComponent<UnityStandardAssets._2D.Camera2DFollow>().target = to.transform;
    }

    void OnGUI()
    {
        if (m_guiText1)
        {
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_Text1);
        }

        if (m_guiFadeIn)
        {
            // At 0.2 per second alpha climbs from 0 to 1 in 1 / 0.2 = 5 seconds, which FadeInText2
            // waits out. OnGUI runs for several events a frame, so it steps on the repaint alone.
            if (Event.current.type == EventType.Repaint)
                alpha += m_speedFadeIn * Time.deltaTime;
            alpha = Mathf.Clamp01(alpha);

            Color temp = GUI.color;
            temp.a = alpha;
            GUI.color = temp;
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_Text2);

            // Clamp01 returns exactly 1 once the sum passes 1, so this compare does fire; the
            // flags then hand drawing over to the plain m_Text2 block.
            if (alpha == 1)
            {
                m_guiFadeIn = false;
                m_guiText1 = false;
                m_guiText2 = true;
            }
        }

        if (m_guiText2)
        {
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_Text2);
        }

        if (m_guiFadeOut)
        {
            if (Event.current.type == EventType.Repaint)
                alpha += m_speedFadeOut * Time.deltaTime;
            alpha = Mathf.Clamp01(alpha);

            Color temp = GUI.color;
            temp.a = alpha;
            GUI.color = temp;
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_endPicture);

            if (alpha == 1)
            {
                m_guiFadeOut = false;
                m_guiText2 = false;
                m_guiText3 = true;
            }
        }

        if (m_guiText3)
        {
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_endPicture);
        }
    }



    void CheckAnimation()
    {
        if (m_characters.GetComponent<SpriteRenderer>().sprite == m_spriteToStopAt)
        {
            // This goes straight to 2 with no wait. Until the sprite matches, stage 0 polls every
            // frame.
            m_counter = 2;
        }
    }

    void RemoveGround()
    {
        m_groundToRemove.SetActive(false);
        // Stage 4 follows on the next frame and polls the sprite again until it matches.
        m_counter = 4;
    }

    void FreezeAnimation()
    {
        if (m_characters.GetComponent<SpriteRenderer>().sprite == m_spriteToStopAt)
        {
            WaitForSeconds(m_waitForText1);
            m_characters.GetComponent<Animator>().Stop();
        }
    }

    void EnterText1()
    {
        m_guiText1 = true;

        WaitForSeconds(m_durationText1);
    }

    void FadeInText2()
    {
        m_guiFadeIn = true;
        // The defaults give 1 / 0.2 + 1.5 = 6.5 seconds: five seconds of fading, then 1.5 seconds
        // of fully opaque text. m_speedFadeIn must be above zero, or the fade never completes.
        WaitForSeconds(1 / m_speedFadeIn + m_durationText2);
    }

    void FadeOutText()
    {
        Debug.Log("FadeOutText");
        m_guiFadeOut = true;
        // alpha still holds 1 from the fade-in, so it restarts at 0 for the end picture.
        alpha = 0;
        WaitForSeconds(1/m_speedFadeOut + m_waitAfterText2);
    }

    // Use this for initialization
    void Start()
    {
        m_characters.GetComponent<Animator>().SetBool("IdleOnly", false);
        m_counter = 0;
    }

    // Update is called once per frame
    void Update()
    {
        switch (m_counter)
        {
            case 0: CheckAnimation();
                break;
            case 2: RemoveGround();
                    break;
            case 4: FreezeAnimation();
                break;
            case 6: EnterText1();
                break;
            case 8: FadeInText2();
                break;
            case 10: FadeOutText();
                break;
            // Stage 12 is where the sequence rests: it falls into this branch and does nothing.
            default: if (m_counter > 12) Debug.Log("m_counter is too big: " + m_counter);
                break;
        }
    }
}
