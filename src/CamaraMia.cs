/*
 * Camera that eases its x toward the object tagged "jugadorGGJ" while keeping its own y and a z of
 * -10; cambiarPos instead snaps it to 0.9 units above a given transform.
 */
using UnityEngine;

namespace UnityStandardAssets._2D
{
    public class CamaraMia : MonoBehaviour
    {

        public GameObject personaje;
        PlatformerCharacter2D scriptPersonaje;
        // Use this for initialization
        void Start()
        {
            personaje = GameObject.FindGameObjectWithTag("jugadorGGJ");
            scriptPersonaje = personaje.GetComponent<PlatformerCharacter2D>();
        }

        // Update is called once per frame
        void Update()
        {

            // Closes 5% of the gap each frame: 10 units behind, it moves 0.5 this frame.
            float newX = Mathf.Lerp(transform.position.x, personaje.transform.position.x, 0.05f);

            transform.position = new Vector3(newX, transform.position.y, -10f);
            Debug.Log(personaje);

        }
		public void cambiarPos(Transform t){
			float newY = t.position.y + 0.9f;
			float newX = t.position.x;
			transform.position = new Vector3(newX, newY, -10f);
		}
    }
}
