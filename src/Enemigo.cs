/*
 * Enemy that patrols back and forth between its spawn point and a point 2.5 units right and 2.7
 * below it, setting its Rigidbody2D velocity on each physics step. Touching a "jugadorGGJ" object
 * knocks that player away through SelectorPersonajes.empujon. Weapons call bajarVida, which costs
 * one health point, pushes the enemy back and fires the hit animation; FixedUpdate destroys the
 * enemy once health reaches zero.
 */
using UnityEngine;

namespace UnityStandardAssets._2D
{
    public class Enemigo : MonoBehaviour
    {

        Animator m_Anim;
        Rigidbody2D m_Rigidbody2D;

        EdgeCollider2D cabeza;
        CircleCollider2D pies;

        public GameObject personaje;

        Vector3 posInicio;
        Vector3 posFinal; 
        Vector3 posDestino;


        [SerializeField] float m_MaxSpeed = 10f;
        [SerializeField] float distAproximarse = 10f;
        /// <summary>
        /// Hits it survives: with 3, the third bajarVida leaves 0 and the next FixedUpdate destroys
        /// the enemy.
        /// </summary>
        [SerializeField] int vida = 3;
        [SerializeField] int fuerzaEmpujon = 100;

        bool m_FacingRight = true;
        /// <summary>
        /// Sign of the current patrol x direction, 1 or -1, which bajarVida uses to push against
        /// the direction of travel.
        /// </summary>
        float direccionPersonaje = 0;

        // Use this for initialization
        void Start()
        {
            m_Anim = GetComponent<Animator>();
            m_Rigidbody2D = GetComponent<Rigidbody2D>();

            cabeza = GetComponent<EdgeCollider2D>();
            pies = GetComponent<CircleCollider2D>();

            personaje = GameObject.FindGameObjectWithTag("jugador");

            // Both patrol ends are fixed at Start. From a spawn at (0, 0) the far end is (2.5,
            // -2.7), and the enemy heads there first.
            posInicio = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            posFinal = new Vector3(transform.position.x + 2.5f, transform.position.y -2.7f, transform.position.z);
            posDestino = posFinal;

        }

        void FixedUpdate()
        {
            caminata();
            Debug.DrawLine(posInicio, posFinal);

            if (vida <= 0)
            {
                Destroy(this.gameObject);
            }
        }

        void caminata()
        {
            float dist = Vector3.Distance(posDestino, transform.position);

            // Normalized, so the speed equals m_MaxSpeed whatever the remaining distance; a zero
            // vector stays zero.
            Vector3 direccionMov = posDestino-transform.position;
            direccionMov.Normalize();

            // A purely vertical or zero x direction counts as moving left (-1).
            if(direccionMov.x > 0)
            {
                direccionPersonaje = 1;
            }
            else
            {
                direccionPersonaje = -1;
            }

            Move(direccionMov);

            // Within 0.1 units of the target, the patrol swaps to the other end.
            if (dist <= 0.1)
            {
                // Reaching the far end sends the enemy back to spawn; reaching any other
                // destination sends it to the far end.
                if (Vector3.Distance(posDestino, posFinal) < 0.1)
                {
                    posDestino = posInicio;
                }
                else
                {
                    posDestino = posFinal;
                }
            }

        }

        public void Move(Vector2 move)
        {

            float valorAbs;

            // Speed gets the larger absolute component; for the first leg's direction, about
            // (0.68, -0.73), that is 0.73.
            if (Mathf.Abs(move.x) > Mathf.Abs(move.y))
            {
                valorAbs = Mathf.Abs(move.x);
            }
            else
            {
                valorAbs = Mathf.Abs(move.y);
            }

            m_Anim.SetFloat("Speed", valorAbs);
            m_Rigidbody2D.velocity = new Vector2(move.x * m_MaxSpeed, move.y * m_MaxSpeed);

            // If the input is moving the player right and the player is facing left...
            if (move.x > 0 && !m_FacingRight)
            {
                // ... flip the player.
                Flip();
            }
            // Otherwise if the input is moving the player left and the player is facing right...
            else if (move.x < 0 && m_FacingRight)
            {
                // ... flip the player.
                Flip();
            }
        }


        private void Flip()
        {
            // Switch the way the player is labelled as facing.
            m_FacingRight = !m_FacingRight;

            // Multiply the player's x local scale by -1.
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }

        public void OnTriggerEnter2D(Collider2D otro)
        {
            Debug.Log("funciona");
            if (otro.CompareTag("jugadorGGJ"))
            {
                // The push origin handed to the player is this enemy's position.
                SelectorPersonajes scr = otro.GetComponent<SelectorPersonajes>();
                scr.empujon(transform.position);
            }
        }

        public void bajarVida()
        {
            vida--;
            // Pushes against the patrol direction: while moving right (1), the force is
            // -fuerzaEmpujon along x.
            empujon(direccionPersonaje * -1);
            m_Anim.SetTrigger("atacado");
        }

       

        public void empujon(float direccion)
        {
            m_Rigidbody2D.AddForce(new Vector2(direccion * fuerzaEmpujon, 0));
        }

    }
}
