using System;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new run of exemplo would (the scripts' statics cleared, nothing saved) and
/// drives it with exemplo's commands.
/// </summary>
public abstract class Jogo
{
    protected string Carregando, Tela;

    protected Jogo()
    {
        foreach (var f in typeof(Eventos).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
            if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        UnityEngine.Random.InitState(3);
        MobileAds.exibidos.Clear();
        RewardBasedVideoAd.Instance.assistidoAteOFim = true;
        Programa.Iniciar();
        Carregando = Programa.Executar("espera 0.04");
    }

    protected string F(params string[] comandos)
    {
        foreach (var c in comandos) Tela = Programa.Executar(c);
        return Tela;
    }

    /// <summary>Frame by frame until the condition holds; false after that many seconds.</summary>
    protected bool AteQue(Func<bool> condicao, float segundos = 30)
    {
        for (int i = 0; i < segundos / 0.02f; i++)
        {
            if (condicao()) return true;
            F("espera 0.02");
        }
        return condicao();
    }

    /// <summary>Arrow keys to the lane of that point, as a player would.</summary>
    protected void IrPara(Vector3 alvo)
    {
        var p = Aviao.transform.position;
        for (int i = 0; i < Math.Abs(Math.Round((alvo.x - p.x) / 10)); i++) F(alvo.x > p.x ? "tecla RightArrow" : "tecla LeftArrow");
        for (int i = 0; i < Math.Abs(Math.Round((alvo.y - p.y) / 5)); i++) F(alvo.y > p.y ? "tecla UpArrow" : "tecla DownArrow");
    }

    protected static GameObject Aviao => GameObject.FindWithTag("Aviao");

    protected static GameObject[] Ativos(string nome) => Motor.objetos.Where(o => o.name == nome && o.activeInHierarchy).ToArray();
}
