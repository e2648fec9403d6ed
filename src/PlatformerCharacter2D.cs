using System;
using UnityEngine;

namespace UnityStandardAssets._2D
{
    /// <summary>
    /// One animal form, chosen by tipo (ABUELO 0, BABOSA 1, GALLINA 2, OSO 3). Only the form with
    /// enable set runs its physics step and receives input.
    /// </summary>
    public class PlatformerCharacter2D : MonoBehaviour
    {
        [SerializeField] private LayerMask m_WhatIsGround;                  



		private Transform m_GroundCheck;                                    // A position marking where to check if the player is grounded.
        const float k_GroundedRadius = .2f;                                 // Radius of the overlap circle to determine if grounded
        private bool m_Grounded;                                            // Whether or not the player is grounded.

        private Transform m_CeilingCheck;                                   // A position marking where to check for ceilings
        const float k_CeilingRadius = .007f;                                // Radius of the overlap circle to determine if the player can stand up
        private Animator m_Anim;                                            // Reference to the player's animator component.
        private Rigidbody2D m_Rigidbody2D;
        private SpriteRenderer sprite;
        public bool enable;
        BoxCollider2D cabeza;
        CircleCollider2D pies;
        public GameObject bala;
        public GameObject armaCortaGallina;
        public GameObject armaCortaOso;
        SelectorPersonajes persona;



        [SerializeField] float m_MaxSpeed = 10f;
        [SerializeField] float m_JumpForce = 400f;
        [SerializeField] float fuerzaEmpujon = 200f;
        [Range(0, 1)] [SerializeField] float m_CrouchSpeed = .36f;          // Amount of maxSpeed applied to crouching movement. 1 = 100%
        [SerializeField] bool m_AirControl = false;                         // Whether or not a player can steer while jumping;
        

        
       


        bool m_FacingRight = true;                                          
                                                                             
		//variables de mis cosas
		public int saltos = 0;
		public bool tengoDobleSalto=false;
		public bool tengoArma = false;

        /// <summary>
        /// Needs at least one entry. Move counts down only slot 0 and refills it from
        /// conteoDeDisparoReset.
        /// </summary>
        public float[] conteoDeDisparo = { 0.5f,0.1f,0.2f,0.1f,0.3f };
		public float velocidadDeDisparo = 1;
        public float[] conteoDeDisparoReset = { 0.5f, 0.1f, 0.2f, 0.1f, 0.3f };

        public bool golpeando = false;

        public int tipo = 0;

        int ABUELO = 0;
        int BABOSA = 1;
        int OSO = 3;
        int GALLINA = 2;

        bool herido = false;
        float tiempoHeridoReset = 1f;
        float tiempoHerido = 1f;

        private void Awake()
        {
            // Setting up references.
            m_GroundCheck = transform.Find("GroundCheck");
            m_CeilingCheck = transform.Find("CeilingCheck");
            m_Anim = GetComponent<Animator>();
            // The body, sprite and colliders are found on this object or a parent, not necessarily
            // on this object.
            m_Rigidbody2D = GetComponentInParent<Rigidbody2D>();
            sprite = GetComponentInParent<SpriteRenderer>();
            cabeza = GetComponentInParent<BoxCollider2D>();
            pies = GetComponentInParent<CircleCollider2D>();
            persona = GetComponentInParent<SelectorPersonajes>();

            // The head collider always starts disabled.
            if (cabeza.enabled){
                cabeza.enabled = false;
            }
        }


        private void FixedUpdate()
        {
            if(enable){
                // m_Grounded is forced true each active step, so Move always applies movement and
                // getEstaEnElPiso returns true after one active step.
                m_Grounded = true;
                m_Anim.SetBool("Ground", m_Grounded);
                // Set the vertical animation
                m_Anim.SetFloat("vSpeed", m_Rigidbody2D.velocity.y);
                m_Anim.SetFloat("hSpeed", m_Rigidbody2D.velocity.x);
                //hago el conteo del feedback luego de ser herido;
                if (herido){
                    // The hurt window counts down only while this form is active.
                    tiempoHerido -= Time.deltaTime;
                    if (tiempoHerido <= 0){
                        herido = false;
                        tiempoHerido = tiempoHeridoReset;
                    }
                }
                // colliderMovido lives on SelectorPersonajes. It ensures the 0.3 feet shift is
                // added once when BABOSA is active and removed once for the other forms, never
                // twice in a row.
                if(tipo == BABOSA){
                    if(!persona.colliderMovido){
                        persona.colliderMovido = true;
                        pies.offset = new Vector2(pies.offset.x,pies.offset.y+0.3f);
                    }

                } else {
                    if(persona.colliderMovido){
                        persona.colliderMovido = false;
                        pies.offset = new Vector2(pies.offset.x,pies.offset.y-0.3f);
                    }
                }
            }
            
        }
        /// <summary>
        /// Enables this form only when sTipo equals its tipo. Other forms hide their sprite, stop
        /// their animator and ignore input.
        /// </summary>
        public void seleccionar(int sTipo){
             

            if(tipo == sTipo){
                
                m_Anim.enabled = true;
                sprite.enabled = true;
                enable = true;
            } else {
                m_Anim.enabled = false;
                sprite.enabled = false;
                enable = false;
            }
        }

        public void parar(){
             m_Rigidbody2D.velocity = new Vector2(0, 0);
        }
        /// <summary>
        /// Attack handling runs before movement. While attacking, the character neither steers nor
        /// turns, and the velocity keeps its last value.
        /// </summary>
        public void Move(Vector2 move, bool ataque)
        {

            //depend del animal
            if (tipo == ABUELO){
                m_Anim.SetBool("ataque", ataque);
                if(ataque){
					for (int i = 0; i < 1; i++) {
						// With rate 1 and reset 0.5, a shot fires every 0.5 s while attack is
						// held. Releasing keeps the partial count.
						conteoDeDisparo [i] -= velocidadDeDisparo * Time.deltaTime;

						if (conteoDeDisparo [i] <= 0f) {
							disparar ();
                        	conteoDeDisparo [i] = conteoDeDisparoReset[i];
						}
					}
                }
                
            } else if (tipo == GALLINA){
                if(ataque){
                    m_Anim.SetTrigger("ataqueCorto");
                    // golpeando limits strikes to one per press. It is set when the strike spawns
                    // and cleared only on release.
                    if(!golpeando){

                        golpearGallina();
                    }
                } else {
                    if(golpeando){
                        golpeando = false;
                    }
                }
                m_Anim.SetBool("ataqueCortoBool",ataque);
            } else if (tipo == OSO){
                if (ataque)
                {
                    m_Anim.SetTrigger("ataqueCorto");
                    if (!golpeando)
                    {

                        golpearOso();
                    }
                }
                else
                {
                    if (golpeando)
                    {
                        golpeando = false;
                    }
                }
                m_Anim.SetBool("ataqueCortoBool", ataque);
            }

            //only control the player if grounded or airControl is turned on
            if (m_Grounded || m_AirControl)
                if(!ataque){

					float valorMov;

					if (Mathf.Abs (move.x) > Mathf.Abs (move.y)) {
						valorMov = Mathf.Abs (move.x);
					} else {
						valorMov = Mathf.Abs (move.y);
					}
					// Speed gets the larger axis magnitude: input (0.3, -0.8) gives 0.8.
					m_Anim.SetFloat("Speed", valorMov);
                    
                    m_Anim.SetFloat("hSpeed", Mathf.Abs(move.x));
                    m_Anim.SetFloat("vSpeed", Mathf.Abs(move.y));

                    // Move the character
                    if (!herido){
                        // Skipped while herido, so the push from empujon is not overwritten by
                        // input velocity for 1 s.
                        m_Rigidbody2D.velocity = new Vector2(move.x * m_MaxSpeed, move.y * m_MaxSpeed);

                    }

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
            

        }


        /// <summary>
        /// Facing flips through localScale.x, which also mirrors every child object.
        /// </summary>
        private void Flip()
        {
            // Switch the way the player is labelled as facing.
            m_FacingRight = !m_FacingRight;

            // Multiply the player's x local scale by -1.
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }

		public void getDobleSalto(){
			tengoDobleSalto = true;
		}
		public void getArma(){
			tengoArma = true;
		}
		void disparar(){

            float randomness = UnityEngine.Random.Range(-0.5f, 0.5f);
            
            float angle = m_FacingRight ? (360f+5f*randomness) * Mathf.Deg2Rad : (180f + 5f * randomness) * Mathf.Deg2Rad;
            Debug.Log("disparo");
            // The bullet spawns at this form's position, and Bala takes its heading from the z
            // rotation.
            Instantiate(bala,transform.position,Quaternion.Euler(0,0,angle) );
		}

        void golpearGallina(){
            // The strike spawns 0.5 units ahead in the facing direction and keeps this object's
            // rotation.
            float offset = m_FacingRight ? 0.5f : -0.5f;
            Vector3 pos = transform.position + new Vector3(offset,0,0);
            Instantiate(armaCortaGallina, pos, transform.rotation);

            golpeando = true;
        }
        void golpearOso()
        {
            float offset = m_FacingRight ? 0.5f : -0.5f;
            Vector3 pos = transform.position + new Vector3(offset, 0, 0);
            Instantiate(armaCortaOso, pos, transform.rotation);

            golpeando = true;
        }

        /// <summary>
        /// Pushes away from desde with fuerzaEmpujon. For example, desde directly to the left gives
        /// a force of (200, 0). If desde equals the position, the direction is zero and no force is
        /// applied, but herido is still set.
        /// </summary>
        public void empujon(Vector3 desde){
            Vector3 direccion = transform.position - desde;
            direccion.Normalize();

            m_Rigidbody2D.AddForce(direccion * fuerzaEmpujon);

            herido = true;

        }


        public bool getEstaEnElPiso(){
            return m_Grounded;
        }


       
    }
}
