using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class VooTestes : Jogo
{
    /// <summary>
    /// Rounds the plane's position to its lane, since it may still be moving between lanes.
    /// </summary>
    static (double, double) Faixa() => (Math.Round(Aviao.transform.position.x), Math.Round(Aviao.transform.position.y));

    /// <summary>
    /// Lists the z of every active scenery piece carrying component T.
    /// </summary>
    static float[] Trechos<T>() => Motor.objetos.Where(o => o.GetComponent<T>() != null && o.activeInHierarchy).Select(o => o.transform.position.z).ToArray();

    [Fact]
    public void Iniciar_esconde_o_menu_e_o_aviao_voa_com_a_camera_atras()
    {
        F("espera 0.2", "clica Iniciar", "espera 3");
        Assert.Contains("Distancia: 0.12 km\nMoedas: ", Tela);
        Assert.Contains("Botões: DispararMissil, Pausar\n", Tela);
        Assert.Contains("Sons: MusicaJogo", Tela);
        Assert.DoesNotContain("MusicaMenu", Tela);
        float z = Aviao.transform.position.z;
        // At the starting speed of 40, three seconds of flight give about 120 units.
        Assert.InRange(z, 115, 125);
        Assert.InRange(Camera.main.transform.position.z, z - 30, z);
        Assert.Equal(0.01f, Shader.GetGlobalFloat(Shader.PropertyToID("_CurveStrength")));
    }

    [Fact]
    public void Setas_e_deslize_trocam_de_faixa_e_a_borda_ignora()
    {
        // From x 0, the first LeftArrow reaches -10 and the second is ignored at the edge; the
        // upward swipe reaches y 5.
        F("espera 0.2", "clica Iniciar", "tecla I", "tecla LeftArrow", "espera 1", "tecla LeftArrow", "desliza 0 300", "espera 2");
        Assert.Equal((-10.0, 5.0), Faixa());
        // RightArrow returns to x 0; the first downward swipe reaches y 0, the second -5, and the
        // third is ignored at the bottom edge.
        F("tecla RightArrow", "desliza 0 -300", "desliza 0 -300", "desliza 0 -300", "espera 2");
        Assert.Equal((0.0, -5.0), Faixa());
    }

    [Fact]
    public void Cenario_sem_fim_nos_dois_tipos()
    {
        F("espera 0.2", "clica Iniciar", "tecla I", "espera 12");
        float z = Aviao.transform.position.z;
        // The default scenery keeps four pieces, the nearest one less than 100 units behind the
        // plane.
        Assert.Equal(4, Trechos<Cenario>().Length);
        Assert.InRange(Trechos<Cenario>().Min(), z - 100, z);

        for (int i = 0; i < 5; i++) F("toca 10");
        F("clica Pausar", "clica Menu", "espera 0.1", "clica EscolherCenario", "clica ProximoCenario", "clica ComprarCenario", "clica SelecionarCenario");
        F("clica Iniciar", "tecla I", "espera 12");
        z = Aviao.transform.position.z;
        Assert.Equal(3, Trechos<CenarioOtimizado>().Length);
        Assert.InRange(Trechos<CenarioOtimizado>().Min(), z - 100, z);
        // The optimized scenery also keeps a piece more than 100 units ahead.
        Assert.True(Trechos<CenarioOtimizado>().Max() > z + 100);
    }

    [Fact]
    public void Geradores_trazem_objetos_a_frente_e_reciclam_o_pool()
    {
        // Room left under quantidadeMaxima: the pool is still built once and then only recycled.
        F("espera 0.2");
        Ativos("Gerador(Clone)")[0].GetComponent<ObjectGeneratorOtimizado>().quantidadeMaxima = 10;
        F("clica Iniciar", "tecla I", "espera 9");
        float z = Aviao.transform.position.z;
        // Each group needs at least one active clone ahead of the plane.
        foreach (var nomes in new[] { "Moeda Ima", "PegarMissil", "Obstaculo Inimigo Helicoptero Balao" })
            Assert.Contains(Motor.objetos, o => nomes.Contains(o.name.Replace("(Clone)", "")) && o.activeInHierarchy && o.transform.position.z > z);

        var membro = Ativos("Gerador(Clone)")[0].GetComponent<ObjectGeneratorOtimizado>().objetosInstanciados[0];
        // The first pooled object must be deactivated and then reactivated, and not destroyed, and
        // it must come back more than 50 units ahead.
        Assert.True(AteQue(() => !membro.activeSelf, 20));
        Assert.True(AteQue(() => membro.activeSelf, 20));
        Assert.True(membro.transform.position.z > Aviao.transform.position.z + 50);
    }

    [Fact]
    public void Nivel_e_velocidade_sobem_com_a_distancia_ate_o_limite()
    {
        F("espera 0.2", "clica Iniciar", "tecla I");
        Assert.Equal(40, TecoTeco.SpeedPublic);
        Assert.True(AteQue(() => Eventos.level == 2, 30));
        Assert.InRange(Aviao.transform.position.z, 1000, 1050);
        // The new speed is checked only after one more short wait.
        F("espera 0.1");
        Assert.Equal(50, TecoTeco.SpeedPublic);
        Assert.Equal(3, Ativos("Gerador(Clone)")[0].GetComponent<ObjectRandomGenerator>().Quantidade);
        // Thirty more seconds past 2400 still leave level 2 and speed 50, so both have stopped
        // rising.
        F("espera 30");
        Assert.True(Aviao.transform.position.z > 2400);
        Assert.Equal(2, Eventos.level);
        Assert.Equal(50, TecoTeco.SpeedPublic);
    }
}
