/*
 * Drives the menus, HUD, pause, crash and retry flow from shared static flags in Eventos,
 * EventAnimations and AdMob. Update polls those flags every frame and shows or hides panels to
 * match, while the public methods are button handlers that change the flags or load the scene
 * again. After a crash, a 3 second delay passes, then a 10 second countdown, and then Menu reloads
 * the GamePlay scene. Retrying replaces the destroyed plane with the selected prefab just ahead of
 * the crash point, either by spending 1000 saved coins or by asking AdMob for a rewarded video.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Botoes : MonoBehaviour
{

    public GameObject HUDinGame;
    public GameObject HUDinMenu;
    public GameObject menuPrincipal;
    public GameObject selecionarAviao;
    public GameObject selecionarCenario;
    public GameObject menuCrash;
    public GameObject videosIndisponivel;
    public GameObject interstitialIndisponivel;


    public float tempoMenuCrash;
    public Text contagemRegressivaTexto;

    public GameObject menuPause;
    public GameObject Submenu;
    public GameObject HUD;

    private float tempo;

    /// <summary>
    /// Static, so the pause state is shared by every Botoes instance and survives scene reloads
    /// until Menu clears it.
    /// </summary>
    public static bool pause;
    public GameObject[] Aviao;
    /// <summary>
    /// Static copy of the Aviao prefabs so that the static TentarNovamente can reach them; it is
    /// filled in Awake, which must run before any retry.
    /// </summary>
    private static GameObject[] instantiateAviao;


    public static bool missilDisparado;

    void Awake()
    {
        menuPause.SetActive(false);
        Submenu.SetActive(false);
        menuCrash.SetActive(false);

        instantiateAviao = Aviao;

        missilDisparado = false;
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.KeypadPlus))
        {
            // Pressing keypad plus adds 100 to the saved "Moedas" balance and copies the new total
            // into Eventos.totalCoins.
            PlayerPrefs.SetInt("Moedas", PlayerPrefs.GetInt("Moedas") + 100);
            Eventos.totalCoins = PlayerPrefs.GetInt("Moedas");
        }


        // Outside a run the main menu and menu HUD are forced on every frame.
        if (!Eventos.inGame)
        {
            menuPrincipal.SetActive(true);


            HUDinGame.SetActive(false);
            HUDinMenu.SetActive(true);
        }

        else
        {
            HUDinGame.SetActive(true);
            HUDinMenu.SetActive(false);

            // The main menu is hidden only once an exit animation has reported through KeyEvent.
            if (EventAnimations.animatingExit)
            {
                menuPrincipal.SetActive(false);
            }

            HUD.SetActive(true);


            // A paused game never enters the crash flow, so the crash timers stand still while the
            // game is paused.
            if (Eventos.crashed && !pause)
            {
                menuPause.SetActive(false);

                EventAnimations.showMenu = true;

                tempo += Time.deltaTime;

                // tempo sums frame times after the crash, so the crash menu appears only once more
                // than 3 seconds have passed.
                if (tempo > 3)
                {
                    menuCrash.SetActive(true);

                    // tempoMenuCrash is set to 10 while flying, so the text reads 10, 9, ... 0
                    // ("F0" rounds), and Menu runs once the value drops below 0.
                    if(tempoMenuCrash >= 0)
                    {
                        tempoMenuCrash -= Time.deltaTime;
                        contagemRegressivaTexto.text = tempoMenuCrash.ToString("F0");
                    }

                    else
                    {
                        Menu();
                    }

                    if (AdMob.rewardDisponivel)
                    {
                        videosIndisponivel.SetActive(false);

                    }

                    else
                    {
                        videosIndisponivel.SetActive(true);
                    }

                    // The coin option is shown as unavailable unless at least 1000 coins are
                    // saved.
                    if (PlayerPrefs.GetInt("Moedas") < 1000)
                    {
                        interstitialIndisponivel.SetActive(true);
                    }

                    else
                    {
                        interstitialIndisponivel.SetActive(false);
                    }
                }

            }
            else if (!pause)
            {
                // Resetting both timers on every non-crashed frame gives each new crash a fresh 3
                // second delay and a fresh 10 second countdown.
                tempo = 0;
                tempoMenuCrash = 10;
                menuPause.SetActive(true);
                EventAnimations.showMenu = false;

                if (EventAnimations.animatingExit)
                {
                    menuCrash.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Starts a run; timeScale is set to 1 because a pause may have left it at 0.
    /// </summary>
    public void Iniciar()
    {
        EventAnimations.showMenu = false; //transição
        menuPause.SetActive(true);
        Eventos.crashed = false;
        Eventos.inGame = true;
        Eventos.inMenu = false;
        Time.timeScale = 1;
    }

    public void EscolherAviao()
    {
        EventAnimations.showMenu = false;
        selecionarAviao.SetActive(true);
    }

    public void SelecionarAviao()
    {
        selecionarAviao.SetActive(false);
        EventAnimations.showMenu = true;
    }

    public void EscolherCenario()
    {
        EventAnimations.showMenu = false;
        selecionarCenario.SetActive(true);
    }

    public void SelecionarCenario()
    {
        selecionarCenario.SetActive(false);
        EventAnimations.showMenu = true;
    }

    /// <summary>
    /// Static flags keep their values across a scene load, so they are cleared here before GamePlay
    /// is loaded again.
    /// </summary>
    public void Menu()
    {
        Eventos.inGame = false;
        Eventos.crashed = false;
        pause = false;
        SceneManager.LoadScene("GamePlay");
        Time.timeScale = 1;
        AdMob.ShowInterstitial();
    }

    public void Sair()
    {
        Application.Quit();
    }

    /// <summary>
    /// Resumes only when paused and not crashed; in every other state, including a crash, a press
    /// takes the pause branch.
    /// </summary>
    public void Pausar()
    {
        if (pause && !Eventos.crashed)
        {
            
            pause = false;
            Eventos.pausedGame = false;
            EventAnimations.showMenu = false;
            if (EventAnimations.animatingExit)
            {
                Submenu.SetActive(false);
            }

            Time.timeScale = 1;
        }
        else
        {
            EventAnimations.showMenu = true;
            Eventos.pausedGame = true;
            pause = true;

            Submenu.SetActive(true);
            // timeScale 0 stops physics and every movement that is scaled by deltaTime until it is
            // set back to 1.
            Time.timeScale = 0;
        }
    }

    public void GanharMoedas()
    {
        // Only raises a flag; the reward itself is handled by AdMob.
        AdMob.ganharMoedasvideo = true;
    }

    public void TentarNovamenteComRewardVideo()
    {
        AdMob.ressucitar = true;
    }

    public void TentarNovamenteComMoedas()
    {
        // Charges 1000 saved coins, the same amount that Update checks before showing the coin
        // option as available.
        if (PlayerPrefs.GetInt("Moedas") >= 1000)
        {
            PlayerPrefs.SetInt("Moedas", PlayerPrefs.GetInt("Moedas") - 1000);
            Eventos.totalCoins = PlayerPrefs.GetInt("Moedas");
            TentarNovamente();
        }

        else
        {
            Debug.Log("Não tem moedas suficiente");
        }
    }

    /// <summary>
    /// Destroys the object tagged "Aviao", clears the crash state and the run's coins, and spawns
    /// the chosen prefab at x 0, y 0, 30 units past the crash; a crash at z = 500 respawns at (0,
    /// 0, 530).
    /// </summary>
    public static void TentarNovamente()
    {
        Destroy(GameObject.FindWithTag("Aviao"));
        Eventos.crashed = false;
        Eventos.coins = 0;

        Instantiate(instantiateAviao[InstanciarPlayer.idAviao], new Vector3(0, 0, Eventos.CrashPosition.z + 30), Quaternion.identity);
        TecoTeco._tentouNovamente = true;
    }

    public void AtualizarValores()
    {
    }

    public void DispararMissil()
    {
        missilDisparado = true;
    }

}
