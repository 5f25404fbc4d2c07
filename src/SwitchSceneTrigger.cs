/*
 * Starts loading the ENDING scene the first time m_triggerObject is inside this trigger; m_loaded
 * stops later physics steps from loading it again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchSceneTrigger : MonoBehaviour
{
    [SerializeField] GameObject m_triggerObject;
    bool m_loaded = false;

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.gameObject == m_triggerObject && !m_loaded)
        {
            m_loaded = true;
            SceneManager.LoadSceneAsync("ENDING");
        }
    }

}
