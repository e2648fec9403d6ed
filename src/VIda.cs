/*
 * Shows a row of five life icons and swaps each from the active to the inactive sprite as a life
 * is lost, refilling the row once all are spent. inicializar fills the icon arrays, so it must run
 * before bajarVida.
 */
using UnityEngine;


namespace UnityStandardAssets._2D{
public class VIda : MonoBehaviour
{
    public Sprite inactivos;
    public Sprite activos;
	private UnityEngine.UI.Image[] iconos;
	private RectTransform[] iconosRect;
	private int vidaMemoria=4;
	private int cuenta=5;
	public bool enable=false;

	
	void Start () {
	}


	public void inicializar(){
		iconos=GetComponentsInChildren<UnityEngine.UI.Image>();
		iconosRect=GetComponentsInChildren<RectTransform>();
		float referencia = 12;
		float tamano=Screen.width/referencia;
		float y_icono_actual = iconosRect[1].sizeDelta.y;
		float x_icono_actual = iconosRect[1].sizeDelta.x;	
		Debug.Log (iconosRect[0].sizeDelta.y+" qwerqe "+iconosRect[0].sizeDelta.x);
		// Keeps the icon's aspect ratio: on a 1200-pixel-wide screen tamano is 100, so a 50x40
		// icon becomes 125x100.
		float sizeX_icono=x_icono_actual*tamano/y_icono_actual;
		for(int c=0;c<cuenta;c++){
			iconosRect[c+1].sizeDelta=new Vector2 (sizeX_icono,tamano);
			// Each icon sits tamano+10 further left of the anchor than the one before.
			iconosRect[c+1].anchoredPosition=new Vector2(-iconosRect[c+1].sizeDelta.x/2-((Screen.width/referencia)+10)*c,-iconosRect[c+1].sizeDelta.y/2-20);
			iconos[c].sprite=activos;
		}
	}


	public void bajarVida(){
		// Icons go inactive from index 4 down to 0; after 0, all turn active again.
		iconos [vidaMemoria].sprite=inactivos;
		vidaMemoria--;
		if (vidaMemoria < 0) {
			vidaMemoria=4;
			for(int c=0;c<cuenta;c++){
				iconos[c].sprite=activos;
			}
		}
	}
}
}
