/*
 * Manages the player's form among four child characters. Whenever tipoActual changes, it plays a
 * timed transformation effect on this object, then selects the matching character and portrait.
 * Collected symbols raise evolucion, which moves the type along a fixed chain and queues a song
 * change. The per-frame audio routine carries out that change as a fade-out, a clip swap and a
 * fade-in. Each push costs a life, and at zero life scene 1 is loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets._2D;

namespace UnityStandardAssets._2D {
	public class SelectorPersonajes : MonoBehaviour {
		/*Cada uno de los personajes que tengo*/
		private PlatformerCharacter2D[] personajes;
		//Animator
		private Animator m_Anim;
		//Carga del componente de Rigidbody2D
		private Rigidbody2D m_Rigidbody2D;
		private SpriteRenderer sprite;

		/*Cada uno de los retratos que tengo*/
		private Feedback[] feedback;
		private int feedbackActual;

		/// <summary>
		/// Type indices shared by characters, portraits and clips; GALLINA is 2 and OSO is 3, so
		/// clips[2] plays for GALLINA.
		/// </summary>
		private int ABUELO = 0;
		private int BABOSA = 1;
		private int OSO = 3;
		private int GALLINA = 2;

		/*El timpo en el que tiene que salir la animación y luego dejarse de mostrar para mostrar al que toca*/
		float conteoTransformacionMemoria = 1.2f;
		/// <summary>
		/// Counts down only while the transformation animator is on and is reset from
		/// conteoTransformacionMemoria, so each transformation shows for about 1.2 seconds.
		/// </summary>
		float conteoTransformacion = 1.2f;

		/*Aqui estaran las 4 canciones*/
		public AudioClip[] clips;
		AudioSource aS;

		public VIda vidaUI;

		public int tipoActual = 0;
		/// <summary>
		/// Last type actually applied; any difference from tipoActual is what starts a
		/// transformation.
		/// </summary>
		public int tipoMemoria = 0;
		public float evolucion = 0;
		public float malKarma = 0;
		public bool colliderMovido = false;
		int indicePersonajeActual = 0;
		public int vida = 5;

		bool subirVolumen = false;
		bool bajarVolumen = false;
		bool cambiarCancion = false;
		int NUEVA_CANCION = 0;

		void Start(){
			//Carga del audio
			aS = GetComponent<AudioSource>();
			//Carga de los componentes en la variable
			personajes = GetComponentsInChildren<PlatformerCharacter2D>();
			m_Anim = GetComponent<Animator> ();
			sprite = GetComponent<SpriteRenderer> ();
			m_Rigidbody2D = GetComponent<Rigidbody2D> ();

			vidaUI = GameObject.FindGameObjectWithTag ("UIVida").GetComponent<VIda> ();
			vidaUI.inicializar ();

			feedback = GameObject.FindGameObjectWithTag ("ui").GetComponentsInChildren<Feedback> ();
			// This loop and the ones below assume at least four Feedback and four
			// PlatformerCharacter2D children; fewer throws an index-out-of-range exception.
			for (int f = 0; f < 4; f++) {
				feedback [f].inicializar ();
			}


			// The animator and sprite on this object show only the transformation effect, so they
			// stay off outside it.
			m_Anim.enabled = false;
			sprite.enabled = false;

			for (int p = 0; p < 4; p++) {
				personajes [p].seleccionar (tipoActual);
				feedback [p].seleccionar (tipoActual);
				if (feedback [p].enable) {
					feedbackActual = p;
					Debug.Log (p);
				}
			}

			inicializarAudio ();
		}

		void Update(){
			audio ();

			// Stays true every frame until the timer ends, because tipoMemoria is updated only
			// then, so 5 is passed to every character on each of those frames.
			if (tipoActual != tipoMemoria) {
				m_Anim.enabled = true;
				sprite.enabled = true;

				for (int f = 0; f < 4; f++) {
					if (personajes [f].enable) {
						personajes [f].parar ();
					}
					personajes [f].seleccionar (5); //5 es el tipo de transformación
				}
			}

			if (m_Anim.enabled) {
				conteoTransformacion -= Time.deltaTime;
				// After selection, the character and portrait whose enable flag is set become
				// current; if several are set, the last index wins.
				if (conteoTransformacion <= 0) {
					for (int p = 0; p < 4; p++) {
						personajes [p].seleccionar (tipoActual);
						if (personajes [p].enable) {
							indicePersonajeActual = p;
						}
						Debug.Log (tipoActual);

						feedback [p].seleccionar (tipoActual);
						if (feedback [p].enable) {
							feedbackActual = p;
						}
					}
					tipoMemoria = tipoActual;
					conteoTransformacion = conteoTransformacionMemoria;

					m_Anim.enabled = false;
					sprite.enabled = false;
				
				}
			}

			//Evoluciones
			if (tipoActual == BABOSA) {
				// Chain is BABOSA, then GALLINA after 2 symbols, then OSO after 3, then ABUELO
				// after 4, which has no further step. For example, the second setSimbolo as BABOSA
				// makes evolucion 2, switches to GALLINA and resets it to 0.
				if (evolucion >= 2) {
					tipoActual = GALLINA;
					/*Cambiar cancion*/
					setCancion(GALLINA);
					evolucion = 0;
				}
			} else if (tipoActual == GALLINA) {
				if (evolucion >= 3) {
					tipoActual = OSO;
					/*Cambiar cancion*/
					setCancion(OSO);
					evolucion = 0;
				}
			} else if (tipoActual == OSO) {
				if (evolucion >= 4) {
					tipoActual = ABUELO;
					setCancion(ABUELO);
					evolucion = 0;
				}
			}

			if (vida <= 0) {
				SceneManager.LoadScene(1);
			}
		}

		/// <summary>
		/// Simbolo calls this when the player touches a symbol matching tipoActual.
		/// </summary>
		public void setSimbolo(int cual){
			feedback [feedbackActual].setSimbolo (cual);
			evolucion++;

			Debug.Log (feedbackActual + "  " + cual + "  " + evolucion);
		}

		/// <summary>
		/// Pushes only the current character; each call costs one life.
		/// </summary>
		public void empujon(Vector3 desde){
			personajes [indicePersonajeActual].empujon (desde);
			vida--;
			vidaUI.bajarVida ();
		}
			

		void inicializarAudio(){
			aS.clip = clips [BABOSA];
			aS.volume = 0;
			subirVolumen = true;

			aS.Play ();
		}

		/// <summary>
		/// Steps of 0.02 per frame make a full fade take about 50 frames.
		/// </summary>
		bool fadeIn(){
			bool f = false;
			aS.volume += 0.02f;
			if (aS.volume >= 1) {
				f = true;
			}
			return f;
		}

		bool fadeOut(){
			bool f = false;
			aS.volume -= 0.02f;
			if (aS.volume <= 0) {
				f = true;
			}
			return f;
		}

		void audio(){

			//Bajar pero esperar a que se baje para cambiar de canción
			if (cambiarCancion) {
				// While cambiarCancion stays true it cancels any fade-in, so a song change always
				// fades fully out first.
				bajarVolumen = true;
				subirVolumen = false;
			}

			if (subirVolumen) {
				subirVolumen = !fadeIn ();
			}

			if (bajarVolumen) {
				bajarVolumen = !fadeOut ();

				// At zero volume, play the queued clip from silence and fade it in.
				if (!bajarVolumen) {
					cambiarCancion = false;
					aS.clip = clips [NUEVA_CANCION];
					aS.volume = 0;
					aS.Play ();
					subirVolumen = true;
				}
			}
		}

		/// <summary>
		/// Only queues the change; calling again before the fade-out ends replaces NUEVA_CANCION.
		/// </summary>
		void setCancion(int cual){
			cambiarCancion = true;
			NUEVA_CANCION = cual;
		}
	}
}
