/*
 * Short-lived melee hitbox that lowers the health of the first Enemigo it touches and then
 * vanishes, or expires by itself after about a quarter second.
 */
using UnityEngine;
namespace UnityStandardAssets._2D
{
    public class ArmaCorta : MonoBehaviour
    {
        float vida = 0.5f;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Starting at 0.5 and losing 2 per second, the lifetime reaches zero after about 0.25
            // seconds.
            vida -= 2 * Time.deltaTime;

            if (vida <= 0)
            {
                Destroy(this.gameObject);
            }

        }
        void OnTriggerEnter2D(Collider2D other)
        {
            Debug.Log("funcionaelArma");
            if (other.CompareTag("enemigo"))
            {
                Enemigo scrobjeto = other.transform.GetComponent<Enemigo>();
                if (scrobjeto != null)
                {
                    scrobjeto.bajarVida();
                    Destroy(this.gameObject);
                }

            }

        }
    }
}
