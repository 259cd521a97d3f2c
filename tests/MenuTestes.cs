/*
 * Each fact starts from the state the base constructor leaves (statics cleared, nothing saved,
 * 0.04 seconds already run), drives the menu with text commands and checks the screen text F
 * returns along with PlayerPrefs, static fields and the live objects in Motor.objetos. Several
 * tests start a run and come back through Pausar and Menu, followed by a 0.1 second wait, to check
 * that purchases, selections and coins survive the menu being rebuilt.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTestes : Jogo
{
    [Fact]
    public void Carregamento_mostra_o_progresso_e_abre_o_jogo()
    {
        // Carregando is the screen captured 0.04 seconds in, so progress is read mid-load; 0.1
        // seconds later the main menu lists its buttons in this order.
        Assert.Contains("Progresso: 0.50", Carregando);
        Assert.Contains("Botões: GanharMoedas, Iniciar, EscolherAviao, EscolherCenario, Sair\n", F("espera 0.1"));
    }

    [Fact]
    public void Menu_mostra_moedas_e_distancia_salvas_com_a_vitrine_girando()
    {
        // Written after loading but before the menu's first frames, so the menu shows them; 1.5f
        // is formatted as 1.50 km.
        PlayerPrefs.SetInt("Moedas", 250);
        PlayerPrefs.SetFloat("Distancia", 1.5f);
        F("espera 0.1");
        // Lowered before the generator's objects appear, so later counts depend on this cap.
        Ativos("GeradorMenu")[0].GetComponent<ObjectGeneratorMenuOtimizado>().quantidadeMaxima = 8;
        F("espera 3.1");
        Assert.Contains("MoedasMenu: 250\nDistanciaMenu: 1.50 km\n", Tela);
        Assert.Contains("Sons: MusicaMenu\n", Tela);
        Assert.DoesNotContain("Distancia:", Tela);
        Assert.InRange(Ativos("Vitrine")[0].transform.eulerAngles.y, 80, 100);
        Assert.NotEmpty(Ativos("Moeda(Clone)"));
        Assert.NotEmpty(Ativos("Carro(Clone)"));
        // Compared through ToString so the check uses Vector3's rounded text instead of exact
        // floats.
        Assert.Equal(new Vector3(6, 4, -14).ToString(), Camera.main.transform.position.ToString());
        F("espera 2");
        // Counts coin clones whether or not they are active.
        Assert.Equal(4, Motor.objetos.Count(o => o.name == "Moeda(Clone)"));
    }

    [Fact]
    public void Video_no_menu_da_cem_moedas()
    {
        // The base constructor makes every video count as watched to the end, which grants 100
        // coins.
        F("espera 0.2", "clica GanharMoedas");
        Assert.Contains("MoedasMenu: 100\n", Tela);
        Assert.Contains("Anúncios: vídeo\n", Tela);

        // After a return to the menu only the new scene's AdMob answers the shared video.
        var antigo = Ativos("MoedasMenu")[0].GetComponent<Text>();
        Assert.Contains("MoedasMenu: 200\n", F("clica Iniciar", "clica Pausar", "clica Menu", "espera 0.1", "clica GanharMoedas"));
        Assert.Equal("100", antigo.text);
    }

    [Fact]
    public void Vitrine_de_avioes_navega_compra_e_seleciona()
    {
        F("espera 0.2", "clica EscolherAviao");
        Assert.Contains("NomeAviao: Teco-Teco\n", Tela);
        // The first plane has no previous button and Jato, the second, has no next one.
        Assert.DoesNotContain("AnteriorAviao", Tela);
        F("clica ProximoAviao", "clica ComprarAviao");
        Assert.Contains("NomeAviao: Jato\nDinheiroInsuficienteAviao: Dinheiro insuficiente\nValorAviao: Comprar por 1000\n", Tela);
        Assert.DoesNotContain("ProximoAviao", Tela);
        // Each KeypadPlus adds 100, so ten presses give exactly the 1000 price and the balance
        // ends at 0.
        for (int i = 0; i < 10; i++) F("tecla KeypadPlus");
        F("clica ComprarAviao", "clica SelecionarAviao");
        Assert.Equal(0, PlayerPrefs.GetInt("Moedas"));
        Assert.Equal(1, InstanciarPlayer.idAviao);

        F("clica Iniciar", "clica Pausar", "clica Menu", "espera 0.1", "clica EscolherAviao", "clica ProximoAviao");
        Assert.Contains("SelecionarAviao", Tela);
        // Counted before the click so the test checks exactly one more Jato instance.
        int jatos = Ativos("Jato(Clone)").Length;
        F("clica InstanciarAviao");
        Assert.Equal(jatos + 1, Ativos("Jato(Clone)").Length);
    }

    [Fact]
    public void Vitrine_de_cenarios_troca_ceu_e_neblina_compra_e_seleciona()
    {
        F("espera 0.2", "clica EscolherCenario", "clica ProximoCenario", "clica ComprarCenario");
        Assert.Contains("NomeCenario: Campo\nDinheiroInsuficienteCenario: Dinheiro insuficiente\nValorCenario: Comprar por 500\n", Tela);
        Assert.Equal("CeuEntardecer", RenderSettings.skybox.name);
        Assert.Equal(0.6f, RenderSettings.fogColor.g);
        // The Campo preview keeps three CenarioOtimizado pieces active.
        Assert.Equal(3, Motor.objetos.Count(o => o.GetComponent<CenarioOtimizado>() != null && o.activeInHierarchy));
        // Each toca 10 adds 100, so five reach Campo's 500 price exactly.
        for (int i = 0; i < 5; i++) F("toca 10");
        F("clica ComprarCenario", "clica SelecionarCenario");
        Assert.Equal(0, PlayerPrefs.GetInt("Moedas"));

        F("clica Iniciar", "clica Pausar", "clica Menu", "espera 0.1", "clica EscolherCenario");
        Assert.Contains("NomeCenario: Campo\n", Tela);
        Assert.Contains("SelecionarCenario", Tela);
    }

    [Fact]
    public void Sair_encerra()
    {
        F("espera 0.2", "clica Sair");
        Assert.True(Programa.encerrado);
    }

    [Fact]
    public void Teclas_do_desenvolvedor()
    {
        // The short wait gives the coin text a frame to refresh.
        Assert.Contains("MoedasMenu: 100\n", F("espera 0.2", "tecla KeypadPlus", "espera 0.02"));
        Assert.Contains("MoedasMenu: 200\n", F("toca 10"));
        Assert.Contains("MoedasMenu: 0\n", F("tecla Alpha0"));
        F("clica Iniciar", "tecla I");
        Assert.True(Aviao.GetComponent<TecoTeco>().indestrutivel);
        F("tecla I", "tecla Equals", "espera 0.02");
        Assert.False(Aviao.GetComponent<TecoTeco>().indestrutivel);
        Assert.Contains("QuantidadeMissil: x1\n", Tela);
    }
}
