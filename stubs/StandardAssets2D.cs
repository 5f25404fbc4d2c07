// Stand-in for the Standard Assets 2D scripts that the game's scripts call (Platformer2DUserControl,
// PlatformerCharacter2D, Camera2DFollow), written from those callers. There is no physics: the
// character walks its transform, and a jump is an upward speed that gravity spends.
using UnityEngine;

namespace UnityStandardAssets._2D
{
    [RequireComponent(typeof(PlatformerCharacter2D))]
    public class Platformer2DUserControl : MonoBehaviour
    {
        void Update()
        {
            GetComponent<PlatformerCharacter2D>().Move(Input.GetAxis("Horizontal"), false, Input.GetButtonDown("Jump"));
        }
    }

    public class PlatformerCharacter2D : MonoBehaviour
    {
        [SerializeField] float m_MaxSpeed = 10f;
        [SerializeField] float m_JumpSpeed = 10f;
        [SerializeField] float m_Gravity = 25f;

        bool m_Grounded = true;
        float m_GroundY;
        float m_VerticalSpeed;

        /// <summary>
        /// crouch is taken and not used.
        /// </summary>
        public void Move(float move, bool crouch, bool jump)
        {
            transform.position += new Vector3(move * m_MaxSpeed * Time.deltaTime, 0);
            if (jump && m_Grounded)
            {
                m_Grounded = false;
                m_GroundY = transform.position.y;
                m_VerticalSpeed = m_JumpSpeed;
            }
        }

        void Update()
        {
            if (m_Grounded)
                return;
            m_VerticalSpeed -= m_Gravity * Time.deltaTime;
            Vector3 position = transform.position;
            position.y += m_VerticalSpeed * Time.deltaTime;
            if (position.y <= m_GroundY)
            {
                position.y = m_GroundY;
                m_Grounded = true;
            }
            transform.position = position;
        }
    }

    public class Camera2DFollow : MonoBehaviour
    {
        public Transform target;

        void LateUpdate()
        {
            if (target != null)
                transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
        }
    }
}
