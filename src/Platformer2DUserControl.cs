/*
 * Input driver for the character: Update latches a jump press, and FixedUpdate, only while the
 * character's enable flag is set, reads both axes and passes them to PlatformerCharacter2D.Move
 * with an attack flag.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets._2D
{
    [RequireComponent(typeof (PlatformerCharacter2D))]
    public class Platformer2DUserControl : MonoBehaviour
    {
        private PlatformerCharacter2D m_Character;
        private bool m_Jump;


        private void Awake()
        {
            m_Character = GetComponent<PlatformerCharacter2D>();

        }


        private void Update()
        {
            if (!m_Jump)
            {
                // Read the jump input in Update so button presses aren't missed.
                m_Jump = CrossPlatformInputManager.GetButtonDown("Jump");
            }
        }


        private void FixedUpdate()
        {
            
            if(m_Character.enable){
                // Read the inputs.
                float h = CrossPlatformInputManager.GetAxis("Horizontal");
                float v = CrossPlatformInputManager.GetAxis("Vertical");
                // Attack needs Left Shift held and axes summing to zero, which holds at rest and
                // also for h = 1, v = -1.
                bool ataque = (h+v==0) && Input.GetKey(KeyCode.LeftShift);
                // Pass all parameters to the character control script.
                Vector2 fuerza = new Vector2(h, v);
                m_Character.Move(fuerza,ataque);
                // The latched jump is cleared only in this enabled branch.
                m_Jump = false;
            }
            
        }
    }
}
