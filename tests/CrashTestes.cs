/*
 * Checks what follows a crash and a pause: the saved coins and distance, the countdown and the
 * return to the menu, continuing for coins or for a video, and the interstitial on the fifth
 * return to the menu. Bater waits until Eventos.crashed is set.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class CrashTestes : Jogo
{
    void Bater() => Assert.True(AteQue(() => Eventos.crashed, 60));

    [Fact]
    public void Batida_salva_conta_de_dez_e_volta_ao_menu()
    {
        F("espera 0.2", "clica Iniciar");
        Bater();
        F("espera 0.02");
        Assert.Contains("SomCrash", Tela);
        Assert.DoesNotContain("TecoTeco(Clone)", Tela);
        Assert.Equal(Eventos.coins, PlayerPrefs.GetInt("Moedas"));
        Assert.Equal(Eventos.distancia, PlayerPrefs.GetFloat("Distancia"));
        // Adding up the waits after the crash: no countdown at 2.92, 10 at 3.12, 5 at 8.12, and
        // the menu at 13.62.
        Assert.DoesNotContain("ContagemRegressiva", F("espera 2.9"));
        Assert.Contains("ContagemRegressiva: 10\n", F("espera 0.2"));
        Assert.Contains("TentarNovamenteComRewardVideo, TentarNovamenteComMoedas, Menu\n", Tela);
        Assert.Contains("ContagemRegressiva: 5\n", F("espera 5"));
        Assert.Contains("Botões: GanharMoedas, Iniciar", F("espera 5.5"));
        Assert.Contains($"MoedasMenu: {PlayerPrefs.GetInt("Moedas")}\nDistanciaMenu: {PlayerPrefs.GetFloat("Distancia"):F2} km\n", Tela);
    }

    [Fact]
    public void Intersticial_so_na_quinta_volta_ao_menu()
    {
        F("espera 0.2");
        for (int volta = 1; volta <= 5; volta++)
            Assert.Equal(volta == 5, F("clica Iniciar", "clica Pausar", "clica Menu").Contains("Anúncios: intersticial"));
    }

    [Fact]
    public void Continuar_por_mil_moedas_e_recusado_com_menos()
    {
        PlayerPrefs.SetInt("Moedas", 1500);
        F("espera 0.2", "clica Iniciar");
        Bater();
        float z = Eventos.CrashPosition.z;
        F("espera 3.2");
        int ganhas = Eventos.coins;
        Assert.DoesNotContain("MoedasInsuficientes", Tela);
        F("clica TentarNovamenteComMoedas");
        Assert.False(Eventos.crashed);
        Assert.InRange(Aviao.transform.position.z, z + 30, z + 31);
        // Starting from 1500, the check expects 1500 + ganhas - 1000.
        Assert.Equal(500 + ganhas, PlayerPrefs.GetInt("Moedas"));
        Assert.True(Aviao.GetComponent<TecoTeco>().indestrutivel);
        F("espera 3.1");
        Assert.False(Aviao.GetComponent<TecoTeco>().indestrutivel);

        Bater();
        int moedas = PlayerPrefs.GetInt("Moedas");
        Assert.Contains("MoedasInsuficientes: Moedas insuficientes\n", F("espera 3.2", "clica TentarNovamenteComMoedas"));
        Assert.True(Eventos.crashed);
        // After the refusal, the saved coins may not drop below their value before it and must
        // stay under 1000, since at 1000 or more the continue would not be refused.
        Assert.InRange(PlayerPrefs.GetInt("Moedas"), moedas, 999);
    }

    [Fact]
    public void Continuar_por_video()
    {
        F("espera 0.2", "clica Iniciar");
        Bater();
        float z = Eventos.CrashPosition.z;
        Assert.DoesNotContain("VideosIndisponivel", F("espera 3.2"));

        // Closed before the reward: still crashed, and no other video opens by itself.
        RewardBasedVideoAd.Instance.assistidoAteOFim = false;
        Assert.Contains("Anúncios: vídeo\n", F("clica TentarNovamenteComRewardVideo"));
        Assert.DoesNotContain("Anúncios", F("espera 1"));
        Assert.True(Eventos.crashed);
        RewardBasedVideoAd.Instance.assistidoAteOFim = true;

        Assert.Contains("Anúncios: vídeo\n", F("clica TentarNovamenteComRewardVideo"));
        Assert.False(Eventos.crashed);
        Assert.InRange(Aviao.transform.position.z, z + 30, z + 31);
    }

    [Fact]
    public void Pausa_congela_continua_e_volta_ao_menu()
    {
        F("espera 0.2", "clica Iniciar", "espera 1", "clica Pausar");
        float z = Aviao.transform.position.z;
        Assert.Contains("Continuar, Menu\n", F("espera 1"));
        Assert.Equal(z, Aviao.transform.position.z);
        F("clica Continuar", "espera 1");
        Assert.DoesNotContain("Continuar", Tela);
        // Moving more than 30 during one "espera 1" shows the game runs again after Continuar, in
        // contrast with the unchanged z while paused.
        Assert.True(Aviao.transform.position.z > z + 30);
        Assert.Contains("Botões: GanharMoedas, Iniciar", F("clica Pausar", "clica Menu", "espera 0.02"));
    }
}
