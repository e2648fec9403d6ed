/*
 * Trigger that loads the scene at build index 2 when a collider tagged "jugadorGGJ" enters it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets._2D
{
    public class ScriptNinio : MonoBehaviour {

    
        public void OnTriggerEnter2D(Collider2D otro)
        {
            if (otro.CompareTag("jugadorGGJ"))
            {
                SceneManager.LoadScene(2);
            }
        }
    }
}
