/*
 * Screen fade controller: each coroutine sets a busy flag, fires an animator trigger, and then
 * waits frame by frame until completa clears the flag. Callers yield on fadeToBlack or fadeToClear
 * to pause until the fade is reported finished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets._2D
{
    public class Fader : MonoBehaviour
    {

        Animator m_anim ;


        /// <summary>
        /// Both coroutines share this flag, so a single completa call ends every fade still
        /// waiting.
        /// </summary>
        bool haciendoFade = false;

        void Start()
        {
            m_anim = GetComponent<Animator>();
        }

        // Update is called once per frame
        void Update()
        {

        }

        public IEnumerator fadeToClear()
        {
            Debug.Log("clear");
            haciendoFade = true;
            m_anim.SetTrigger("fadeIn");
            //esperamos hasta q termiene la corrutina
            while(true)
            {
                // If completa is never called, the coroutine keeps yielding forever.
                if(haciendoFade){
                    yield return null;
                }else{
                    break;
                }
            }
            

        }
        public IEnumerator fadeToBlack()
        {
            Debug.Log("black");
            haciendoFade = true;
            m_anim.SetTrigger("fadeOut");
             //esperamos hasta q termiene la corrutina
            while (true)
            {
                if (haciendoFade)
                {
                    yield return null;
                }
                else
                {
                    break;
                }
            }

        }

        public void completa()
        {
            Debug.Log("completo");
           
            haciendoFade = false;
        }
    }
}
