/*
 * Holds the shared static run state that other classes read: level, coins, distance, and the
 * inGame, inMenu, pausedGame and crashed flags. Each fixed step during a run, it turns the plane's
 * z into km, updates the HUD, raises the level by distance, counts down the magnet and saves once
 * crashed. Outside a run it reloads the stored coin total. Progress persists through PlayerPrefs
 * keys "Moedas" and "Distancia".
 */
using UnityEngine;
using UnityEngine.UI;

public class Eventos : MonoBehaviour {

    [Header("Configuração de dificuldade")]
    public int dificuldadeMaxima;
    public static int level;
    /// <summary>
    /// distNextLevel is the km threshold for the next level; nextLevel keeps the starting step,
    /// which is added after each level-up.
    /// </summary>
    public int distNextLevel;
    int nextLevel;

    [Header("Configuração de ímã")]
    public GameObject progressoIma;
    public static bool magnet;
    public float magnetTempo;
    float magnetTempoInicial;
    public Slider sliderIma;

    [Header("Configuração Missil")]
    public GameObject iconeMissil;
    public Text quantidadeMissil;


    [Header("Configuração de pontuação")]
    public GameObject aviao;
    public Text distanciaTextoGame;
    public Text distanciaTextoMenu;
    public Text coinsTextoGame;
    public Text coinsTextoMenu;
    public static int coins;
    public static int moedas;
    public static int totalCoins;
    public static float distancia;
    public static float distanciaTotal;
    public static bool inGame;
    public static bool inMenu;
    public static bool pausedGame;
    public static Vector3 CrashPosition;
    public static bool crashed;
    public bool jogando;


    // Use this for initialization
    void Start() {

        magnet = false;
        magnetTempoInicial = magnetTempo;

        level = 1;
        nextLevel = distNextLevel;

        coins = 0;
        distancia = 0f;
        totalCoins = PlayerPrefs.GetInt("Moedas");
        distanciaTotal = PlayerPrefs.GetFloat("Distancia");

        aviao = GameObject.FindGameObjectWithTag("Aviao");

        inGame = false;
        inMenu = true;

        coinsTextoMenu.text = totalCoins.ToString();
        distanciaTextoMenu.text = distanciaTotal.ToString("F2") + " km";

        pausedGame = false;
    }

    void FixedUpdate()
    {
        // Debug: while the 0 key is held, every fixed step wipes all saved preferences.
        if(Input.GetKey(KeyCode.Alpha0))
        {
            PlayerPrefs.DeleteAll();
        }

        // Ten simultaneous touches add 100 stored coins on every fixed step they last.
        if(Input.touchCount == 10)
        {
            PlayerPrefs.SetInt("Moedas", PlayerPrefs.GetInt("Moedas")+100);
        }

        

        if (inGame)
        {
            if (aviao == null)
            {
                aviao = GameObject.FindGameObjectWithTag("Aviao");
            }

            // World z is divided by 1000 and shown as km, so z 2500 reads "2.50 km".
            distancia = aviao.transform.position.z / 1000;
            distanciaTextoGame.text = distancia.ToString("F2") + " km";

            coinsTextoGame.text = coins.ToString();

            if (distancia > distNextLevel)
            {
                // With dificuldadeMaxima 3 and a step of 2, level becomes 2, 3 and 4 as distance
                // passes 2, 4 and 6 km, then stops rising.
                if(level <= dificuldadeMaxima)
                {
                    level++;
                    distNextLevel += nextLevel;
                }
             
            }

            if(CargaExplosiva.quantidadeMissil > 0)
            {
                iconeMissil.SetActive(true);
            }
            else
            {
                iconeMissil.SetActive(false);
            }

            quantidadeMissil.text = "x" + CargaExplosiva.quantidadeMissil.ToString();


            // The slider drops by deltaTime/magnetTempoInicial each step, so it runs from 1 to 0
            // over the full magnet time. Coin.magnet is copied from this state every step.
            if (magnetTempo >= 0 && magnet)
            {
                progressoIma.SetActive(true);
                magnetTempo -= Time.deltaTime;
                sliderIma.value -= (Time.deltaTime / magnetTempoInicial);
                Coin.magnet = true;
            }
            else
            {
                // Any step without an active magnet resets the timer and slider to full and clears
                // both magnet flags, so each new pickup starts a full period.
                progressoIma.SetActive(false);
                magnetTempo = magnetTempoInicial;
                sliderIma.value = magnetTempoInicial / magnetTempoInicial;
                Coin.magnet = false;
                magnet = false;

            }

            // Save runs on every fixed step after a crash. Within this class totalCoins changes
            // only outside the in-game branch, so each call writes the same sum.
            if(crashed)
            {
                iconeMissil.SetActive(false);
                Save();
            }
        }
        else
        {
            // Outside a run, the pause flag is cleared and the menu coin label is reloaded from
            // preferences each step.
            pausedGame = false;
            AtualizarValores();
        }



    }

    public static void Save()
    {
        // The stored total becomes the total loaded from preferences plus this run's coins.
        PlayerPrefs.SetInt("Moedas", totalCoins + coins);

        // Only a longer distance replaces the saved best.
        if (distancia > PlayerPrefs.GetFloat("Distancia"))
        {
            PlayerPrefs.SetFloat("Distancia", distancia);
        }
    }

    public void AtualizarValores()
    {
        totalCoins = PlayerPrefs.GetInt("Moedas");
        coinsTextoMenu.text = totalCoins.ToString();
    }
}
