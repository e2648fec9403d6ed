/*
 * Row of ability icons on the HUD for one character form. inicializar must run before setSimbolo
 * or seleccionar and sizes and places the icons from the screen width; setSimbolo lights one icon,
 * and seleccionar shows the row only for a matching tipo.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets._2D
{
    public class Feedback : MonoBehaviour
    {

        public Sprite[] inactivos ;

        public Sprite[] activos;

        Image[] iconos;

        RectTransform[] iconosRect;

        public int tipo;

        public GameObject p; 

        public int cuenta = 2;

        public bool enable=false;

        void Start()
        {
			

        }

		public void inicializar(){
			tipo = p.GetComponent<PlatformerCharacter2D> ().tipo;
			// Rect index 0 belongs to this object itself, so icon i pairs with rect i + 1.
			iconos = GetComponentsInChildren<Image> ();
			iconosRect = GetComponentsInChildren<RectTransform> ();
			float divisiones = 10;
			float interCuadro = (Screen.width / divisiones);
			float alturaOriginal = iconosRect [1].sizeDelta.y;
			float anchoOriginal =  iconosRect [1].sizeDelta.x;

			Debug.Log (iconosRect [0].sizeDelta.y+" qwerqe "+ iconosRect [0].sizeDelta.x );
			// Height is one tenth of the screen width and the aspect ratio is kept: a 1000-wide
			// screen and a 40 by 80 source give 50 by 100.
			float anchoNuevo =  (anchoOriginal * interCuadro)/alturaOriginal;


			for (int i = 0; i < cuenta; i++) {
				iconosRect [i+1].sizeDelta = new Vector2 (anchoNuevo, interCuadro);
				// With those sizes, the first icon centers at (45, -70) and each next one sits 110
				// further right.
				iconosRect[i+1].anchoredPosition = new Vector2(((iconosRect[i+1].sizeDelta.x / 2)+20)+((Screen.width/divisiones+10)*i) , -(iconosRect[i+1].sizeDelta.y/2)-20);
				iconos [i].sprite = inactivos [i];

			}
		}

        public void setSimbolo(int cual)
        {

            iconos[cual].sprite = activos[cual];
            Debug.Log("estoy cambiendo el " + cual);
			Debug.Log ("tipo :" + tipo);
        }
		public void seleccionar(int cual)
        {
			if (tipo == cual) {
				for (int i = 0; i < cuenta; i++) {
					iconos [i].enabled = true;
				}
				enable = true;
			} else {
				for (int i = 0; i < cuenta; i++) {
					iconos [i].enabled = false;
				}
				enable = false;
			}


        }

        // Update is called once per frame
        void Update()
        {
			
        }
    }

}
