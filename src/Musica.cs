using UnityEngine;

/// <summary>
/// Keeps the menu music or the gameplay music playing, chosen by Eventos.inGame. Start plays the
/// matching track, and Update checks the state every frame.
/// </summary>
public class Musica : MonoBehaviour
{
    public AudioSource menuPrincipal;
    public AudioSource gamePlay;
    void Start()
    {
        if(Eventos.inGame)
        {
            gamePlay.Play();
        }
        else
        {
            menuPrincipal.Play();
        }
    }

   
    void Update()
    {
        // The matching track is started if it is silent; once it is playing, the other track is
        // stopped on each following frame.
        if (Eventos.inGame)
        {
            if (gamePlay.isPlaying)
            {
                menuPrincipal.Stop();
            }
            else
            {
                gamePlay.Play();
            }
        }
        else
        {
            if (menuPrincipal.isPlaying)
            {
                gamePlay.Stop();
            }
            else
            {
                menuPrincipal.Play();
            }
        }
    }
}
