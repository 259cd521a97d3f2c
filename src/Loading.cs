using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts loading the "GamePlay" scene asynchronously and copies the load's progress into the
/// slider every frame.
/// </summary>
public class Loading : MonoBehaviour
{
    AsyncOperation Carregando;
    public Slider progresso;
    
    void Start()
    {
        Carregando = SceneManager.LoadSceneAsync("GamePlay");
    }

    
    void Update()
    {
        progresso.value = Carregando.progress;
    }
}
