/*
 * Runs the intro as a stage machine in m_counter, stepped by Update. It holds the start texture,
 * fades it out and makes the boy jump. It then aims this object's Camera2DFollow at the girl,
 * makes her jump, aims back at the boy and loads MAIN. Even values run a stage once;
 * WaitForSeconds moves to the odd value at once, and Invoke adds one after the delay.
 */
using UnityEngine;
using UnityStandardAssets._2D;
using UnityEngine.SceneManagement;


public class StartScript : MonoBehaviour
{
    [SerializeField] Texture2D m_startTexture;
    /// <summary>
    /// While false, the texture is drawn fully opaque until stage 2 starts the fade.
    /// </summary>
    bool m_fadeOut = false;
    
    float alpha = 1.0f;
    /// <summary>
    /// GUI.depth draws lower values on top, so the start texture covers other OnGUI output.
    /// </summary>
    int drawDepth = -1000;

    //stages
    int m_counter = 0;

    
    [SerializeField]
    GameObject m_boy;
    [SerializeField]
    GameObject m_girl;

    [SerializeField]
    float m_fadeOutSpeed = 0.2f;

    [SerializeField]
    float m_waitBeforeFade = 3.0f;
    [SerializeField]
    float m_waitForBoy1 = 1.0f;
    [SerializeField]
    float m_waitAtBoy = 2.0f;
    [SerializeField]
    float m_waitForGirl = 1.0f;
    [SerializeField]
    float m_waitAtGirl = 2.0f;
    [SerializeField]
    float m_waitForBoy2 = 1.0f;
    [SerializeField]
    float m_waitBeforeSceneSwitch = 2.0f;


    void OnGUI()
    {
        if (alpha >= 0)
        {
            if (m_fadeOut)
            {
                // At 0.2 per second the fade from 1 to 0 takes 5 seconds, matching the 1 /
                // m_fadeOutSpeed wait. OnGUI runs for several events a frame, so it steps on the
                // repaint alone.
                if (Event.current.type == EventType.Repaint)
                    alpha += -1 * m_fadeOutSpeed * Time.deltaTime;
                alpha = Mathf.Clamp01(alpha);
                Color temp = GUI.color;
                temp.a = alpha;
                GUI.color = temp;
            }
            
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_startTexture);


        }
    }

    void WaitBeforeFade()
    {
        // With the default 3 seconds, the counter goes to 1 now and to 2 three seconds later,
        // which starts the fade.
        WaitForSeconds(m_waitBeforeFade);
    }

    void FadeOutText()
    {
        m_fadeOut = true;

        // The defaults give 1 / 0.2 + 1 = 6 seconds: the whole fade plus one second before the boy
        // jumps.
        WaitForSeconds(1/m_fadeOutSpeed + m_waitForBoy1);
    }

    void WaitForSeconds(float duration)
    {
        IncCounter();
        // Invoke calls IncCounter by its name string, so the method must keep that name.
        Invoke("IncCounter", duration);
    }

    void IncCounter()
    {
        m_counter++;
    }

    //Stage within the scenes
    void BoyJumps()
    {
        // No horizontal input, no crouch, jump.
        m_boy.GetComponent<PlatformerCharacter2D>().Move(0f, false, true);
        WaitForSeconds(m_waitAtBoy);
    }

    void SwitchToGirl()
    {
        SwitchTo(m_girl);
        WaitForSeconds(m_waitForGirl);  
    }

    void SwitchTo(GameObject to)
    {
        gameObject.GetComponent<UnityStandardAssets._2D.Camera2DFollow>().target = to.transform;
    }

    void GirlJumps()
    {
       m_girl.GetComponent<PlatformerCharacter2D>().Move(0f, false, true);
       WaitForSeconds(m_waitAtGirl);
    }

    void SwitchToBoy()
    {
        // WaitForSeconds does not block: the camera switches at once, and the delay only holds
        // back stage 12.
        WaitForSeconds(m_waitForBoy2);
        SwitchTo(m_boy);
    }

    void SwitchToScene2()
    {
        WaitForSeconds(m_waitBeforeSceneSwitch);
        // Loading starts at once; the wait only advances the counter.
        SceneManager.LoadSceneAsync("MAIN");
    }

    void Start()
    {
        // This sets the same IdleOnly flag ChangeCharacters uses: the girl is held idle and the
        // boy is not.
        m_girl.GetComponent<Animator>().SetBool("IdleOnly", true);
        m_boy.GetComponent<Animator>().SetBool("IdleOnly", false);
        m_counter = 0;
    }

    void Update()
    {
        switch (m_counter)
        {
            case 0: WaitBeforeFade();
                break;
            case 2: FadeOutText();
                break;
            case 4: BoyJumps();
                break;
            case 6: SwitchToGirl();
               break;
            case 8: GirlJumps();
               break;
            case 10: SwitchToBoy();
                break;
            case 12: SwitchToScene2();
                break;
            default: if (m_counter > 12) Debug.Log("m_counter is too big: " + m_counter);
                break;
        }
    }
}
