/*
 * Drives a cutscene's Animator from UI buttons: pausing shows the second button set, answering no
 * hides it and resumes the story, answering yes cycles warning messages, and finishing loads the
 * scene at build index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CinematicController : MonoBehaviour
{
    private Animator anim;

    public GameObject buttonsQ1;
    public GameObject buttonsQ2;
    public Text sureMessage;

    public string[] MESSAGES = { "Eso no es algo que el abuelo haría", "No entendiste la historia", "Vas a tener que repetirla" };

    int currentIndex = 0;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public void OnPlayButton()
    {
        anim.SetTrigger("Pause");
        buttonsQ2.SetActive(true);
    }

    public void OnKickButton()
    {
        anim.SetTrigger("continueStory");
    }

    public void OnYes()
    {
        // Wraps before indexing, so the third press is followed by the first message again.
        if(currentIndex >= MESSAGES.Length)
        {
            currentIndex = 0;
        }

        sureMessage.text = MESSAGES[currentIndex];
        currentIndex++;

    }

    public void OnNo()
    {
        buttonsQ2.SetActive(false);
        OnKickButton();
    }

    public void FinishCinematic()
    {
        SceneManager.LoadScene(1);
    }
}
