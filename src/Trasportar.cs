/*
 * Moves whatever enters this trigger to target t, hidden behind a fade to black and back, and
 * repositions the main camera. The mute flag blocks further triggers until FixedUpdate has counted
 * down 2.5 seconds.
 */
using UnityEngine;
using System.Collections;

namespace UnityStandardAssets._2D {
	public class Trasportar : MonoBehaviour {
		public Transform t;

		private bool mute = false;
		float contador = 2.5f;
		float contadorMemoria = 2.5f;

		private void FixedUpdate(){
			if (mute) {
				contador -= Time.deltaTime;
				if (contador <= 0) {
					contador = contadorMemoria;
					mute = false;
				}
			}
		}

		IEnumerator OnTriggerEnter2D(Collider2D other){
			if (!mute) {
				mute = true;
				Debug.Log ("Funciona");
				Fader fader = GameObject.FindGameObjectWithTag ("fader").GetComponent<Fader>();
				yield return StartCoroutine (fader.fadeToBlack ());

				other.gameObject.transform.position = t.position;
				Camera.main.GetComponent<CamaraMia>().cambiarPos(t);

				yield return StartCoroutine (fader.fadeToClear ());
			}
		}
	}
}
