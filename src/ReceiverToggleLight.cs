/*
 * Receiver that swaps a sprite between two images. Activate shows the on sprite, deactivate shows
 * the off sprite, and Start begins off.
 */
using UnityEngine;

public class ReceiverToggleLight : ReceiverObject {

	[SerializeField] private SpriteRenderer m_spriteRenderer;
	[SerializeField] private Sprite m_spriteOn;
	[SerializeField] private Sprite m_spriteOff;

	private bool m_curLightState;

	/// <summary>
	/// This only records the state, so each caller sets the sprite itself.
	/// </summary>
	private void setLight(bool on) {
		m_curLightState = on;
	}

	private void Start(){
		setLight (false);
		m_spriteRenderer.sprite = m_spriteOff;
	}

	public override void activate(GameObject go) {
		base.activate (go);
		setLight (!m_curLightState);
		m_spriteRenderer.sprite = m_spriteOn;
	}

	public override void deactivate(GameObject go) {
		base.deactivate (go);
		setLight (!m_curLightState);
		m_spriteRenderer.sprite = m_spriteOff;
	}
}
