/*
 * Builds the Loading and GamePlay scenes in code. Registrar only files the two builders under
 * their scene names in SceneManager.cenas, so it must run before either scene is loaded by name.
 * ConstruirGamePlay works in a fixed order: first the templates, then the spawners, cameras, sound
 * and manager components that point at those templates, and last the Canvas. The Canvas comes last
 * because its buttons take methods of components that already exist as their click actions.
 * Several things are shared rather than built per user: the lane array faixas, the fire and
 * explosion templates, and the avioes array.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code as the engine's scene files would hold them: the objects,
/// components and Inspector values, blank placeholders for art and sound, and the prefabs under an
/// inactive root.
/// </summary>
public static class Cenas
{
    /// <summary>
    /// Builds nothing itself; assigning by key overwrites, so calling it twice leaves one builder
    /// per name.
    /// </summary>
    public static void Registrar()
    {
        SceneManager.cenas["Loading"] = ConstruirLoading;
        SceneManager.cenas["GamePlay"] = ConstruirGamePlay;
    }

    /// <summary>
    /// Every object starts with an explicit tag ("Untagged" unless given), and x, y, z are local to
    /// pai, so Novo("Helice", modelo, 0, 0, 3) sits 3 units ahead of its model.
    /// </summary>
    static GameObject Novo(string nome, GameObject pai = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var o = new GameObject(nome) { tag = tag };
        // With no pai the null-conditional hands SetParent null, which leaves the object at the
        // scene root.
        o.transform.SetParent(pai?.transform);
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    /// <summary>
    /// Deactivates the label after its text is set, so passing ativo as false keeps a ready message
    /// hidden until something turns it on.
    /// </summary>
    static Text Texto(string nome, GameObject pai, string texto = "", bool ativo = true)
    {
        var t = Novo(nome, pai).AddComponent<Text>();
        t.text = texto;
        t.gameObject.SetActive(ativo);
        return t;
    }

    /// <summary>
    /// onClick takes the Action itself, so a click runs clique directly; a combined delegate, as
    /// for SelecionarAviao, runs each part in turn.
    /// </summary>
    static GameObject Botao(string nome, GameObject pai, Action clique)
    {
        var o = Novo(nome, pai);
        o.AddComponent<Button>().onClick = clique;
        return o;
    }

    /// <summary>
    /// The AudioSource goes on a new child named nome, not on pai.
    /// </summary>
    static AudioSource Som(string nome, GameObject pai) => Novo(nome, pai).AddComponent<AudioSource>();

    /// <summary>A box that can be hit and a blank model that can be seen.</summary>
    static GameObject Solido(GameObject o, float largura, float altura, float comprimento, bool gatilho = true)
    {
        var caixa = o.AddComponent<BoxCollider>();
        caixa.size = new Vector3(largura, altura, comprimento);
        // Of the Solido objects built here only the obstacle passes false, so it is the one box
        // that is not a trigger.
        caixa.isTrigger = gatilho;
        o.AddComponent<Renderer>();
        return o;
    }

    static void ConstruirLoading()
    {
        var canvas = Novo("Canvas");
        // The Loading component gets its slider through a field; the slider is a child of the same
        // Canvas.
        canvas.AddComponent<Loading>().progresso = Novo("Progresso", canvas).AddComponent<Slider>();
    }

    static void ConstruirGamePlay()
    {
        // One lane array handed to all five generators, so a change here moves every spawner's
        // positions together.
        var faixas = new[] { new Vector2(-10, -5), new Vector2(0, 0), new Vector2(10, 5) };

        var prefabs = Novo("Prefabs");
        // Deactivating the root makes every template under it inactive in the hierarchy, which
        // also keeps them out of the screen that Programa.Tela prints, since it lists only
        // activeInHierarchy objects.
        prefabs.SetActive(false);
        // fogo is shared as fireEffect by both planes, the enemy plane and the helicopter;
        // explosao is shared by the missile and the balloon.
        var fogo = Novo("Fogo", prefabs);
        fogo.AddComponent<Rigidbody>();
        fogo.AddComponent<Renderer>();
        var explosao = Novo("Explosao", prefabs);
        explosao.AddComponent<Renderer>();

        // A 1 by 1 by 3 trigger tagged "Missil"; each plane's CargaExplosiva points at this one
        // template.
        var missil = Solido(Novo("Missil", prefabs, tag: "Missil"), 1, 1, 3);
        var m = missil.AddComponent<Missil>();
        m.speed = 40;
        m.missilSound = missil.AddComponent<AudioSource>();
        m.explosion = explosao;
        // The trail is a child, so it travels with each missile and is part of every copy.
        m.rastroFogo = Novo("RastroFogo", missil);

        // Each call makes its own model, propeller and payload, but all planes share fogo and
        // missil; only the name and the speed differ between them.
        GameObject Aviao(string nome, int velocidade)
        {
            var a = Solido(Novo(nome, prefabs, tag: "Aviao"), 4, 2, 6);
            a.AddComponent<Rigidbody>();
            a.AddComponent<AudioSource>();
            var modelo = Novo("Modelo", a);
            var t = a.AddComponent<TecoTeco>();
            // The propeller hangs 3 units forward of the model, so it moves with the model rather
            // than with the plane's root.
            t.Helice = Novo("Helice", modelo, 0, 0, 3).transform;
            t.speedHelice = 30;
            t.aviao = modelo;
            t.speed = velocidade;
            t.changeVelocity = 10;
            t.limitVelocity = 50;
            t.moveHorizontal = 10;
            t.moveVertical = 5;
            t.fireEffect = fogo;
            t.somCrash = Som("SomCrash", a);
            // The payload sits 1 unit below the plane's origin.
            var carga = Novo("CargaExplosiva", a, 0, -1).AddComponent<CargaExplosiva>();
            carga.limiteMissil = 3;
            carga.missilGameObject = missil;
            // Makes three supports at x = -2, 2 and 0; only the middle one drops to y = -1, so
            // relative to the plane it ends up at (0, -2, 0) and the side ones at (±2, -1, 0).
            carga.missilPosition = new[] { -2f, 2f, 0f }.Select(x => Novo("Suporte", carga.gameObject, x, x == 0 ? -1 : 0).transform).ToArray();
            return a;
        }
        // Index 0 is TecoTeco and index 1 is Jato; the same array goes to Botoes,
        // InstanciarPlayerMenu and InstanciarPlayer, and the showroom's Nome, Valor and Comprado
        // follow this order.
        var avioes = new[] { Aviao("TecoTeco", 30), Aviao("Jato", 40) };

        // The three pickups are 2 by 2 by 2 triggers that differ only in the component on them and
        // its rotation speed.
        var moeda = Solido(Novo("Moeda", prefabs), 2, 2, 2);
        moeda.AddComponent<AudioSource>();
        moeda.AddComponent<Coin>().speedRotation = 180;
        var ima = Solido(Novo("Ima", prefabs), 2, 2, 2);
        ima.AddComponent<Magnet>().speedRotation = 3;
        var pegarMissil = Solido(Novo("PegarMissil", prefabs), 2, 2, 2);
        pegarMissil.AddComponent<GanharMissil>().speedRotation = 3;
        var obstaculo = Solido(Novo("Obstaculo", prefabs, tag: "Obstaculo"), 6, 4, 2, false);

        // All three enemies carry the "Enemy" tag; only the helicopter's Rigidbody is kinematic.
        var inimigo = Solido(Novo("Inimigo", prefabs, tag: "Enemy"), 6, 3, 4);
        inimigo.AddComponent<Rigidbody>();
        inimigo.AddComponent<AudioSource>();
        var e = inimigo.AddComponent<Enemy>();
        e.helice = Novo("Helice", inimigo).transform;
        e.speed = 10;
        e.speedHelice = 30;
        e.fireEffect = fogo;
        var helicoptero = Solido(Novo("Helicoptero", prefabs, tag: "Enemy"), 6, 3, 6);
        helicoptero.AddComponent<Rigidbody>().isKinematic = true;
        var h = helicoptero.AddComponent<Helicoptero>();
        h.rotorPrimario = Novo("RotorPrincipal", helicoptero).transform;
        h.rotorSecundario = Novo("RotorDaCauda", helicoptero).transform;
        h.speed = 10;
        h.rangePosition = 10;
        h.fireEffect = fogo;
        var balao = Solido(Novo("Balao", prefabs, tag: "Enemy"), 5, 6, 5);
        balao.AddComponent<Rigidbody>();
        var b = balao.AddComponent<Balao>();
        b.explosao = explosao;
        b.speed = 5;
        b.angulo = 15;
        b.frequencia = 2;
        var carro = Solido(Novo("Carro", prefabs), 3, 2, 5);
        carro.AddComponent<Veiculo>().speed = 15;

        // A tile: a trigger over its length, with the road's model at child(0).child(0).
        const float comprimento = 100;
        // Each tile sits at z = 5 under Prefabs, and its trigger has centre z = comprimento / 2 =
        // 50 and depth 100, so it spans local z from 0 to 100, 60 wide and 40 tall.
        GameObject Trecho(string nome)
        {
            var t = Novo(nome, prefabs, 0, 0, 5);
            var caixa = t.AddComponent<BoxCollider>();
            caixa.isTrigger = true;
            caixa.center = new Vector3(0, 0, comprimento / 2);
            caixa.size = new Vector3(60, 40, comprimento);
            // Nests Terreno, Pista and Caminho, so the road model is the tile's child(0).child(0),
            // with bounds 40 by 1 by comprimento.
            Novo("Caminho", Novo("Pista", Novo("Terreno", t))).AddComponent<Renderer>().bounds.size = new Vector3(40, 1, comprimento);
            return t;
        }
        var cidade = Trecho("Cidade");
        cidade.AddComponent<Cenario>().cenario = new[] { cidade };
        // The bus and the sign are children of the city tile, so every copy of the tile brings
        // them along at these offsets.
        Novo("Onibus", cidade, 15, -8, 20).AddComponent<Mover>().speed = 8;
        Novo("Placa", cidade, -20, 5, 50).AddComponent<FaceToCamera>();
        var campo = Trecho("Campo");
        // Both variations are children of the field tile at its origin, and CenarioOtimizado gets
        // the pair as its choices.
        campo.AddComponent<CenarioOtimizado>().VariacaoCenario = new[] { Novo("Fazenda", campo), Novo("Floresta", campo) };
        GameObject Fundo(string nome)
        {
            // Each sky template sits 20 units up, with a Ceu distance of 400.
            var f = Novo(nome, prefabs, 0, 20);
            f.AddComponent<Ceu>().distance = 400;
            return f;
        }

        var gerador = Novo("Gerador", prefabs);
        // The three generators share one object, and that same object is given for both scenarios
        // in cenarios.generators.
        var pool = gerador.AddComponent<ObjectGeneratorOtimizado>();
        pool.instancia = new[] { moeda, ima };
        pool.intervaloTempo = 2;
        pool.position = faixas;
        // The chained assignment gives quantidade and quantidadeMaxima the same value of 6.
        pool.quantidade = pool.quantidadeMaxima = 6;
        pool.interDistancia = 8;
        var aleatorio = gerador.AddComponent<ObjectRandomGenerator>();
        // The random generator chooses among the obstacle and the three enemy types.
        aleatorio.instancia = new[] { obstaculo, inimigo, helicoptero, balao };
        aleatorio.position = faixas;
        aleatorio.intervalTimePosition = 2;
        aleatorio.intervalTime = 3;
        aleatorio.Quantidade = 1;
        aleatorio.quantidadeLimite = 3;
        aleatorio.interDistance = 40;
        var simples = gerador.AddComponent<ObjectGenerator>();
        // This generator places only the missile pickup.
        simples.instancia = pegarMissil;
        simples.position = faixas;
        simples.intervalTimePosition = 2;
        simples.intervalTime = 4;
        simples.Quantidade = 1;

        var camera = Novo("Main Camera", null, 6, 4, -14, "MainCamera");
        // Looking along (-6, -4, 14) from (6, 4, -14) aims the camera at the world origin.
        camera.transform.rotation = Quaternion.LookRotation(new Vector3(-6, -4, 14));
        // Programa.Tela reads this far plane as its look-ahead range, listing clones from the
        // plane's z up to z + 300.
        camera.AddComponent<Camera>().farClipPlane = 300;
        var vista = camera.AddComponent<CameraView>();
        vista.position = 80;
        vista.inGamePos = new Vector3(0, 5, 0);
        vista.inGameRot = Quaternion.Euler(8, 0, 0);
        camera.AddComponent<WorldCurver>();
        var camera2 = Novo("Camera2");
        camera2.AddComponent<Camera>();
        var segue = camera2.AddComponent<Camera2>();
        segue.target = camera.transform;
        segue.suavidade = 5;
        // The follower camera starts off; it is one of the Otimizador's in-game objects.
        camera2.SetActive(false);

        // Each music track is its own child AudioSource under the Musica object.
        var musica = Novo("Musica").AddComponent<Musica>();
        musica.menuPrincipal = Som("MusicaMenu", musica.gameObject);
        musica.gamePlay = Som("MusicaJogo", musica.gameObject);
        var efeitos = Novo("SoundFX").AddComponent<SoundFX>();
        efeitos.CoinSound = Som("SomMoeda", efeitos.gameObject);
        efeitos.MissileSound = Som("SomMissil", efeitos.gameObject);
        efeitos.MagnectSound = Som("SomIma", efeitos.gameObject);

        // Eventos, Botoes, AdMob, InstanciarCenario and Otimizador all live on this one object.
        var gerente = Novo("Gerenciador");
        var eventos = gerente.AddComponent<Eventos>();
        eventos.dificuldadeMaxima = 1;
        eventos.distNextLevel = 1;
        eventos.magnetTempo = 5;
        var botoes = gerente.AddComponent<Botoes>();
        botoes.tempoMenuCrash = 10;
        botoes.Aviao = avioes;
        var admob = gerente.AddComponent<AdMob>();
        var cenarios = gerente.AddComponent<InstanciarCenario>();
        // The arrays from cenario to Comprado run in parallel, two entries each: index 0 Cidade is
        // free and owned, index 1 Campo costs 500 and is not owned.
        cenarios.cenario = new[] { cidade, campo };
        cenarios.background = new[] { Fundo("CeuCidade"), Fundo("CeuCampo") };
        cenarios.generators = new[] { gerador, gerador };
        cenarios.profundidade = 3;
        // The sky materials carry only a name, which is what Programa.Tela prints as Céu.
        cenarios.Skybox = new[] { new Material("CeuAzul"), new Material("CeuEntardecer") };
        cenarios.fog = new[] { new Color(0.7f, 0.8f, 1), new Color(1, 0.6f, 0.4f) };
        cenarios.Nome = new[] { "Cidade", "Campo" };
        cenarios.Valor = new[] { 0, 500 };
        cenarios.Comprado = new[] { true, false };
        var otimizador = gerente.AddComponent<Otimizador>();

        var vitrine = Novo("Vitrine");
        var showroom = vitrine.AddComponent<InstanciarPlayerMenu>();
        showroom.Aviao = avioes;
        showroom.Nome = new[] { "Teco-Teco", "Jato" };
        showroom.Valor = new[] { 0, 1000 };
        showroom.Comprado = new[] { true, false };
        showroom.velocidadeRotacao = 30;
        var jogador = vitrine.AddComponent<InstanciarPlayer>();
        jogador.Aviao = avioes;

        // The menu coin generator places only coins, with a count and a maximum of 4, from z = 40.
        var geradorMenu = Novo("GeradorMenu", null, 0, 0, 40);
        var moedasMenu = geradorMenu.AddComponent<ObjectGeneratorMenuOtimizado>();
        moedasMenu.instancia = new[] { moeda };
        moedasMenu.intervaloTempo = 2;
        moedasMenu.position = faixas;
        moedasMenu.quantidade = moedasMenu.quantidadeMaxima = 4;
        moedasMenu.interDistancia = 10;
        var trafegoMenu = Novo("TrafegoMenu", null, 0, -12, 20);
        // The menu traffic spawns the car template, 2 at a time, 15 apart.
        var trafego = trafegoMenu.AddComponent<InstantiateObjects>();
        trafego.instancia = carro;
        trafego.position = faixas;
        trafego.intervalTimePosition = 2;
        trafego.intervalTime = 3;
        trafego.Quantidade = 2;
        trafego.interDistance = 15;
        // Otimizador gets the two menu spawners as menu objects and the follower camera as its one
        // in-game object.
        otimizador.ObjetosNoMenu = new[] { geradorMenu, trafegoMenu };
        otimizador.ObjetosNoJogo = new[] { camera2 };

        var canvas = Novo("Canvas");
        canvas.AddComponent<EventAnimations>();
        // The chained assignment makes the new object both Botoes.HUDinMenu and the parent of the
        // menu texts.
        var hudMenu = botoes.HUDinMenu = Novo("HUDinMenu", canvas);
        // The same coin text is shared by Eventos and AdMob.
        eventos.coinsTextoMenu = admob.coinsTextoMenu = Texto("MoedasMenu", hudMenu);
        eventos.distanciaTextoMenu = Texto("DistanciaMenu", hudMenu);
        admob.ganharMoedas = Botao("GanharMoedas", hudMenu, botoes.GanharMoedas);

        var menu = botoes.menuPrincipal = Novo("menuPrincipal", canvas);
        // The Animator stub sends AnimationEnter when IN turns true and AnimationExit when OUT
        // turns true, and only while the menu is active. Programa.NaTela treats buttons under this
        // Animator as clickable only while EventAnimations.showMenu holds.
        var animador = menu.AddComponent<Animator>();
        animador.eventos["IN"] = "AnimationEnter";
        animador.eventos["OUT"] = "AnimationExit";
        menu.AddComponent<KeyEvent>();
        Botao("Iniciar", menu, botoes.Iniciar);
        Botao("EscolherAviao", menu, botoes.EscolherAviao);
        Botao("EscolherCenario", menu, botoes.EscolherCenario);
        Botao("Sair", menu, botoes.Sair);

        // The panel is filled first and deactivated at the end, so its children start hidden with
        // it.
        var painelAviao = botoes.selecionarAviao = Novo("selecionarAviao", canvas);
        showroom.NomeTXT = Texto("NomeAviao", painelAviao);
        showroom.dinheiroInsuficiente = Texto("DinheiroInsuficienteAviao", painelAviao, "Dinheiro insuficiente", false);
        showroom.anteriorBTN = Botao("AnteriorAviao", painelAviao, showroom.AnteriorAviao);
        showroom.proximoBTN = Botao("ProximoAviao", painelAviao, showroom.ProximoAviao);
        showroom.comprarBTN = Botao("ComprarAviao", painelAviao, showroom.ComprarAviao);
        // The price text is a child of the buy button, so hiding the button hides the price too.
        showroom.valorTXT = Texto("ValorAviao", showroom.comprarBTN);
        // The cast is needed because two method groups cannot be added; the combined delegate runs
        // showroom.SelecionarAviao first, then botoes.SelecionarAviao.
        showroom.selecionarBTN = Botao("SelecionarAviao", painelAviao, (Action)showroom.SelecionarAviao + botoes.SelecionarAviao);
        Botao("InstanciarAviao", painelAviao, jogador.InstanciarAviao);
        painelAviao.SetActive(false);

        var painelCenario = botoes.selecionarCenario = Novo("selecionarCenario", canvas);
        cenarios.NomeTXT = Texto("NomeCenario", painelCenario);
        cenarios.dinheiroInsuficiente = Texto("DinheiroInsuficienteCenario", painelCenario, "Dinheiro insuficiente", false);
        cenarios.anteriorBTN = Botao("AnteriorCenario", painelCenario, cenarios.AnteriorCenario);
        cenarios.proximoBTN = Botao("ProximoCenario", painelCenario, cenarios.ProximoCenario);
        cenarios.comprarBTN = Botao("ComprarCenario", painelCenario, cenarios.ComprarCenario);
        cenarios.valorTXT = Texto("ValorCenario", cenarios.comprarBTN);
        // The scenario panel's select button calls only Botoes, unlike the plane panel's.
        cenarios.selecionarBTN = Botao("SelecionarCenario", painelCenario, botoes.SelecionarCenario);
        painelCenario.SetActive(false);

        var hudJogo = botoes.HUDinGame = Novo("HUDinGame", canvas);
        eventos.distanciaTextoGame = Texto("Distancia", hudJogo);
        eventos.coinsTextoGame = Texto("Moedas", hudJogo);
        eventos.iconeMissil = Novo("IconeMissil", hudJogo);
        eventos.quantidadeMissil = Texto("QuantidadeMissil", eventos.iconeMissil);
        eventos.progressoIma = Novo("ProgressoIma", hudJogo);
        eventos.sliderIma = Novo("SliderIma", eventos.progressoIma).AddComponent<Slider>();
        botoes.HUD = Novo("HUD", hudJogo);
        Botao("DispararMissil", botoes.HUD, botoes.DispararMissil);
        botoes.menuPause = Novo("menuPause", canvas);
        Botao("Pausar", botoes.menuPause, botoes.Pausar);
        botoes.Submenu = Novo("Submenu", canvas);
        // Continuar and Pausar both call botoes.Pausar.
        Botao("Continuar", botoes.Submenu, botoes.Pausar);
        // Two buttons are named "Menu"; "clica Menu" takes the first of them in Motor.objetos that
        // NaTela finds on screen.
        Botao("Menu", botoes.Submenu, botoes.Menu);
        var crash = botoes.menuCrash = Novo("menuCrash", canvas);
        botoes.contagemRegressivaTexto = Texto("ContagemRegressiva", crash);
        Botao("TentarNovamenteComRewardVideo", crash, botoes.TentarNovamenteComRewardVideo);
        Botao("TentarNovamenteComMoedas", crash, botoes.TentarNovamenteComMoedas);
        Botao("Menu", crash, botoes.Menu);
        // Texto returns the Text, so the panel's field keeps its GameObject.
        botoes.videosIndisponivel = Texto("VideosIndisponivel", crash, "Vídeos indisponíveis").gameObject;
        botoes.interstitialIndisponivel = Texto("MoedasInsuficientes", crash, "Moedas insuficientes").gameObject;
    }
}
