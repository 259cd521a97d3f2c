using System;
using System.Globalization;
using System.Linq;
using System.Text;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for this game. It loads "Loading", runs the frames, takes one
/// command a line and prints the screen after each, until the input ends or the game quits.
/// </summary>
public static class Programa
{
    public const string Comandos = "Comandos: espera S | clica NOME | tecla NOME | desliza DX DY | toca N";
    public static bool encerrado;

    public static void Main()
    {
        Iniciar();
        Console.WriteLine(Tela());
        for (string linha; !encerrado && (linha = Console.ReadLine()) != null;)
            Console.WriteLine(Executar(linha));
    }

    public static void Iniciar()
    {
        encerrado = false;
        Application.quitting -= Encerrar;
        Application.quitting += Encerrar;
        Cenas.Registrar();
        SceneManager.LoadScene("Loading");
        Motor.Quadro();
    }

    static void Encerrar() => encerrado = true;

    public static string Executar(string linha)
    {
        var p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float a = 0, b = 0;
        bool numeros = p.Length > 1 && float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out a)
            && (p.Length < 3 || float.TryParse(p[2], NumberStyles.Float, CultureInfo.InvariantCulture, out b));
        switch (p.FirstOrDefault())
        {
            case "espera" when numeros:
                for (int i = 0; i < Math.Round(a / 0.02) && !encerrado; i++) Motor.Quadro();
                break;
            case "clica" when p.Length > 1:
                var botao = Motor.objetos.Where(o => o.name == p[1] && NaTela(o)).Select(o => o.GetComponent<Button>()).FirstOrDefault();
                if (botao == null) return p[1] + " não está na tela.";
                botao.onClick();
                Motor.Quadro();
                break;
            case "tecla" when p.Length > 1 && Enum.TryParse(p[1], out KeyCode tecla):
                Input.teclas.Add(tecla);
                Motor.Quadro();
                break;
            case "desliza" when numeros && p.Length > 2:
                // One finger from the middle of the screen, over five frames.
                for (int k = 0; k <= 4; k++)
                {
                    var fase = k == 0 ? TouchPhase.Began : k == 4 ? TouchPhase.Ended : TouchPhase.Moved;
                    Input.toques.Add(new Touch { position = new Vector2(540 + a * k / 4, 960 + b * k / 4), phase = fase });
                    Motor.Quadro();
                }
                break;
            case "toca" when numeros:
                for (int k = 0; k < a; k++) Input.toques.Add(new Touch { position = new Vector2(100 * k, 960) });
                Motor.Quadro();
                break;
            default:
                return Comandos;
        }
        return Tela();
    }

    /// <summary>Whether o or one of its parents passes the test.</summary>
    static bool Acima(GameObject o, Func<GameObject, bool> teste)
    {
        for (var t = o.transform; t; t = t.parent) if (teste(t.gameObject)) return true;
        return false;
    }

    /// <summary>An active button; under an Animator only while EventAnimations holds the menu IN.</summary>
    static bool NaTela(GameObject o) => o.activeInHierarchy && o.GetComponent<Button>() != null
        && (EventAnimations.showMenu || !Acima(o, x => x.GetComponent<Animator>() != null));

    /// <summary>
    /// The time, the texts and sliders, the buttons on screen, the plane and the cloned models ahead
    /// of it within the camera's far distance, the sky, the sounds and the ads.
    /// </summary>
    public static string Tela()
    {
        var tela = new StringBuilder(FormattableString.Invariant($"== {Time.time:F2} s ==\n"));
        var ativos = Motor.objetos.Where(o => o.activeInHierarchy).ToList();
        foreach (var o in ativos)
        {
            if (o.GetComponent<Text>() is Text t) tela.AppendLine($"{o.name}: {t.text}");
            if (o.GetComponent<Slider>() is Slider s) tela.AppendLine(FormattableString.Invariant($"{o.name}: {s.value:F2}"));
        }
        tela.AppendLine("Botões: " + string.Join(", ", ativos.Where(NaTela).Select(o => o.name)));
        var aviao = GameObject.FindWithTag("Aviao");
        if (aviao)
        {
            float z = aviao.transform.position.z, longe = z + Camera.main.farClipPlane;
            tela.AppendLine("Avião: " + aviao.transform.position);
            tela.AppendLine("À frente: " + string.Join(", ", ativos
                .Where(o => o.GetComponent<Renderer>() != null && Acima(o, x => x.name.EndsWith("(Clone)")))
                .Where(o => o.transform.position.z > z && o.transform.position.z <= longe).OrderBy(o => o.transform.position.z)
                .Take(10).Select(o => o.name.Replace("(Clone)", "") + " " + o.transform.position)));
        }
        if (RenderSettings.skybox) tela.AppendLine("Céu: " + RenderSettings.skybox.name);
        tela.AppendLine("Sons: " + string.Join(", ", ativos.Where(o => o.GetComponent<AudioSource>()?.isPlaying == true).Select(o => o.name).Distinct()));
        if (MobileAds.exibidos.Count > 0) tela.AppendLine("Anúncios: " + string.Join(", ", MobileAds.exibidos));
        MobileAds.exibidos.Clear();
        return tela.ToString();
    }
}
