/*
 * Pickup that grants the weapon: when a collider tagged "jugador" enters its trigger and carries
 * PlatformerCharacter2D, the pickup calls getArma and destroys itself.
 */
using UnityEngine;

namespace UnityStandardAssets._2D
{
    public class ArmaBoost : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.CompareTag("jugador"))
            {
                PlatformerCharacter2D scrobjeto = other.transform.GetComponent<PlatformerCharacter2D>();
                // Without the character component the pickup stays in the scene.
                if (scrobjeto != null)
                {
                    scrobjeto.getArma();
                    Destroy(this.gameObject);
                }

            }

        }
    }
}
