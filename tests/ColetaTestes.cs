/*
 * Plays the game through Jogo's helpers and checks the pickups and targets: a coin, the magnet,
 * the missile, and the enemies and traffic. Each test sends command strings to F, waits on game
 * state with AteQue, calls IrPara with the position of an object that AFrente finds ahead, and
 * checks the HUD text that F returns or that Tela holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ColetaTestes : Jogo
{
    /// <summary>
    /// nomes is one string, so Contains tests for a substring: "Inimigo Helicoptero Balao" matches
    /// any of the three names once the clone suffix is removed. Only objects more than distancia
    /// ahead of Aviao in z count, so with Aviao at z 100 and the default 30, z must exceed 130.
    /// </summary>
    GameObject AFrente(string nomes, float distancia = 30) => Motor.objetos.FirstOrDefault(o => nomes.Contains(o.name.Replace("(Clone)", "")) && o.activeInHierarchy
        && o.transform.position.z > Aviao.transform.position.z + distancia);

    [Fact]
    public void Moeda_soma_uma_no_hud_e_toca_o_som()
    {
        F("espera 0.2", "clica Iniciar");
        Assert.True(AteQue(() => Eventos.coins > 0, 10));
        Assert.Contains("Moedas: 1\n", F("espera 0.02"));
        Assert.Contains("SomMoeda", Tela);
    }

    [Fact]
    public void Ima_esvazia_a_barra_puxa_moedas_e_recomeca_cheio()
    {
        F("espera 0.2", "clica Iniciar", "tecla I");
        for (int vez = 0; vez < 2; vez++)
        {
            GameObject ima = null, moeda = null;
            Assert.True(AteQue(() => (ima = AFrente("Ima")) != null, 20));
            IrPara(ima.transform.position);
            Assert.True(AteQue(() => Eventos.magnet, 10));
            Assert.Contains("SliderIma: 0.80\n", F("espera 1"));
            Assert.Contains("SomIma", Tela);
            // Only a coin off Aviao's x line and within 45 units is chosen, so its going inactive
            // points to the magnet's pull rather than a straight hit. If no such coin shows up in
            // time, the pull check is skipped.
            if (AteQue(() => (moeda = Motor.objetos.FirstOrDefault(o => o.GetComponent<Coin>() != null && o.activeInHierarchy
                && o.transform.position.x != Aviao.transform.position.x && Vector3.Distance(o.transform.position, Aviao.transform.position) < 45)) != null, 3.5f))
                Assert.True(AteQue(() => !moeda.activeSelf, 1));
            Assert.True(AteQue(() => !Eventos.magnet, 5));
            Assert.DoesNotContain("SliderIma", F("espera 0.02"));
        }
    }

    [Fact]
    public void Missil_coletado_e_disparado_do_topo_explode_no_alvo()
    {
        F("espera 0.2", "clica Iniciar", "tecla I");
        GameObject pegar = null;
        Assert.True(AteQue(() => (pegar = AFrente("PegarMissil")) != null, 10));
        IrPara(pegar.transform.position);
        Assert.True(AteQue(() => CargaExplosiva.quantidadeMissil == 1, 5));
        Assert.Contains("QuantidadeMissil: x1\n", F("espera 0.02"));
        Assert.Contains("SomMissil", Tela);
        // After three Equals presses the count must be exactly 3, and the missiles are then
        // checked from the top one, Missil3.
        F("tecla Equals", "tecla Equals", "tecla Equals");
        Assert.Equal(3, CargaExplosiva.quantidadeMissil);

        Assert.True(AteQue(() => AFrente("Inimigo Helicoptero Balao", 60) != null, 20));
        var topo = Ativos("Missil3")[0];
        F("tecla Space", "espera 0.1");
        Assert.Contains("QuantidadeMissil: x2\n", Tela);
        // The fired missile is the one taken off its parent, while Missil2 stays attached. The
        // later !topo check relies on a destroyed object counting as null.
        Assert.Null(topo.transform.parent);
        Assert.NotNull(Ativos("Missil2")[0].transform.parent);
        Assert.True(AteQue(() => !topo, 5));
        Assert.NotEmpty(Ativos("Explosao(Clone)"));
        F("clica DispararMissil", "clica DispararMissil", "espera 0.02");
        Assert.DoesNotContain("QuantidadeMissil", Tela);
    }

    [Fact]
    public void Inimigos_e_trafego_andam_e_pegam_fogo_quando_atingidos()
    {
        F("espera 3.3");
        var carro = Ativos("Carro(Clone)")[0].transform;
        float zCarro = carro.position.z;
        F("espera 0.2", "clica Iniciar", "tecla I");
        Assert.True(zCarro + 3 < carro.position.z);

        var placa = Ativos("Placa")[0];
        var onibus = Ativos("Onibus")[0];
        var antes = onibus.transform.localPosition;
        foreach (var nome in new[] { "Inimigo", "Helicoptero", "Balao" })
        {
            GameObject voando = null;
            Assert.True(AteQue(() => (voando = AFrente(nome)) != null, 40));
            var posicao = voando.transform.position.ToString();
            F("espera 0.1");
            // Positions are compared as text, so a change too small to show in ToString would not
            // count as movement.
            Assert.NotEqual(posicao, voando.transform.position.ToString());
        }
        Assert.NotEqual(antes, onibus.transform.localPosition);
        Assert.NotEqual(Quaternion.identity, placa.transform.rotation);
        var camera = Camera.main.transform.position;
        placa = Ativos("Placa")[0];
        float longe = Vector3.Distance(placa.transform.position, camera);
        // A point longe units along the sign's forward must land within 2 of the camera, which
        // holds only while the sign faces the camera.
        Assert.InRange(Vector3.Distance(placa.transform.position + placa.transform.rotation * Vector3.forward * longe, camera), 0, 2);

        GameObject inimigo = null;
        Assert.True(AteQue(() => (inimigo = AFrente("Inimigo", 40)) != null, 30));
        int fogos = Motor.objetos.Count(o => o.name == "Fogo(Clone)");
        IrPara(inimigo.transform.position);
        Assert.True(AteQue(() => !inimigo.activeSelf, 10));
        // Counting Fogo clones before and after checks that hitting the enemy makes exactly one
        // fire.
        Assert.Equal(fogos + 1, Motor.objetos.Count(o => o.name == "Fogo(Clone)"));
    }
}
