/*
 * Bullet that moves in a straight line every frame, expires on a timer, and is destroyed after
 * calling bajarVida on the first Enemigo it hits.
 */
using UnityEngine;
namespace UnityStandardAssets._2D
{
    public class Bala : MonoBehaviour
    {
        float vida = 2;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Starting at 2 and losing 3 per second, the bullet lives about 0.67 seconds.
            vida -= 3 * Time.deltaTime;

            if (vida <= 0)
            {
                Destroy(this.gameObject);
            }

            // The z Euler angle is passed as is to Cos and Sin below, so each frame the bullet
            // steps 0.2 units along that heading, with z reset to 0.
            float radiosAngulo = transform.rotation.eulerAngles.z;

            float newX = transform.position.x + 0.2f * Mathf.Cos(radiosAngulo);

            float newY = transform.position.y + 0.2f * Mathf.Sin(radiosAngulo);

            transform.position = new Vector3(newX, newY, 0f);

        }
        void OnTriggerEnter2D(Collider2D other)
        {

            if (other.CompareTag("enemigo"))
            {
                Enemigo scrobjeto = other.transform.GetComponent<Enemigo>();
                if( scrobjeto != null)
                {
                    scrobjeto.bajarVida();
                    Destroy(this.gameObject);
                }
                
            }

        }
    }
}
