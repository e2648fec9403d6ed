using UnityEngine;

namespace UnityStandardAssets._2D {
	public class Simbolo : MonoBehaviour {

		public int yo;
		public int miTipo;
		//0->ABUELO
		//1->BABOSA
		//2->GALLINA
		//3->OSO
		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {

		}

		/// <summary>
		/// Collected only by a player in the matching form; in any other form the symbol stays in
		/// place.
		/// </summary>
		void OnTriggerEnter2D(Collider2D other){
			if (other.CompareTag ("jugadorGGJ")) {
				SelectorPersonajes c = other.transform.GetComponent<SelectorPersonajes> ();
				if (c != null) {
					if (c.tipoActual == miTipo) {
						c.setSimbolo (yo);
						Destroy (this.gameObject);
					}
				}
			}
		}
	}
}
