// Stand-in for the game engine (UnityEngine), which can't be had here: the frame loop that calls the
// scripts' messages by name, with cloning, deferred destroys (and OnDestroy), coroutines, a
// box-trigger physics step, visibility to the main camera and scene loading. Only as far as the
// game's scripts need it.
// The host calls Quadro() to run one frame and reads objetos to show the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Motor
    {
        const double Passo = 0.02;

        /// <summary>Every object of the scene, in the order they were made.</summary>
        public static readonly List<GameObject> objetos = new List<GameObject>();
        internal static double tempo;
        internal static string cenaPendente;
        internal static (string cena, AsyncOperation op) carregando;
        static double acumulado;
        static readonly List<Corrotina> corrotinas = new List<Corrotina>();
        static readonly List<(GameObject obj, double quando)> destruicoes = new List<(GameObject, double)>();
        static HashSet<(Collider, Collider)> contatos = new HashSet<(Collider, Collider)>();
        static readonly HashSet<Renderer> visiveis = new HashSet<Renderer>();
        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();

        class Corrotina
        {
            public MonoBehaviour dono;
            public string nome;
            public IEnumerator passos;
            public double retomar;
            public bool parada;
        }

        public static void Quadro()
        {
            if (cenaPendente != null) CarregarCena();
            if (carregando.op != null && (carregando.op.progress = Math.Min(1, carregando.op.progress + 0.25f)) >= 1)
            {
                cenaPendente = carregando.cena;
                carregando = default;
            }

            double dt = Passo * Time.timeScale;
            tempo += dt;
            for (acumulado += dt; acumulado > Passo - 1e-9; acumulado -= Passo)
            {
                Time.deltaTime = (float)Passo;
                Mensagem("FixedUpdate");
                Fisica();
            }
            Time.deltaTime = (float)dt;
            Mensagem("Update");

            foreach (var c in corrotinas.ToArray())
                if (!c.parada && (!c.dono || !c.dono.gameObject.activeInHierarchy)) c.parada = true;
                else if (!c.parada && tempo >= c.retomar - 1e-9) Avancar(c);
            corrotinas.RemoveAll(c => c.parada);

            Visibilidade();
            var vencidas = destruicoes.FindAll(d => d.quando <= tempo + 1e-9);
            destruicoes.RemoveAll(d => d.quando <= tempo + 1e-9);
            vencidas.ForEach(d => Eliminar(d.obj));
            Input.teclas.Clear();
            Input.toques.Clear();
        }

        /// <summary>Static fields live on; every object of the old scene is destroyed.</summary>
        static void CarregarCena()
        {
            foreach (var o in objetos) Marcar(o);
            objetos.Clear();
            corrotinas.Clear();
            destruicoes.Clear();
            contatos.Clear();
            visiveis.Clear();
            var nome = cenaPendente;
            cenaPendente = null;
            SceneManager.cenas[nome]();
            foreach (var o in objetos.ToArray()) Despertar(o);
        }

        static IEnumerable<MonoBehaviour> Ativos() => objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.OfType<MonoBehaviour>()).ToList();

        static bool Ativo(MonoBehaviour b) => b && b.acordado && b.gameObject.activeInHierarchy;

        /// <summary>Start comes once, before a behaviour's first Update or FixedUpdate.</summary>
        static void Mensagem(string nome)
        {
            foreach (var b in Ativos()) Iniciar(b);
            foreach (var b in Ativos())
                if (Ativo(b))
                {
                    Iniciar(b);
                    Chamar(b, nome);
                }
        }

        static void Iniciar(MonoBehaviour b)
        {
            if (!Ativo(b) || b.iniciado) return;
            b.iniciado = true;
            Chamar(b, "Start");
        }

        /// <summary>Finds the message by name, private ones too; an error is printed and play goes on.</summary>
        static object Chamar(MonoBehaviour b, string nome, params object[] args)
        {
            var chave = (b.GetType(), nome);
            if (!metodos.TryGetValue(chave, out var m))
                metodos[chave] = m = b.GetType().GetMethod(nome, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return m?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine($"{b.gameObject.name}.{nome}: {e.InnerException}");
                return null;
            }
        }

        internal static void Enviar(GameObject o, string nome, params object[] args)
        {
            foreach (var b in o.componentes.OfType<MonoBehaviour>().ToArray())
                if (Ativo(b)) Chamar(b, nome, args);
        }

        /// <summary>Awake and OnEnable, once, on the behaviours that are active for the first time.</summary>
        internal static void Despertar(GameObject o)
        {
            if (!o.activeInHierarchy) return;
            foreach (var b in o.componentes.OfType<MonoBehaviour>().ToArray())
                if (!b.acordado)
                {
                    b.acordado = true;
                    Chamar(b, "Awake");
                    Chamar(b, "OnEnable");
                }
            foreach (var f in o.transform.filhos.ToArray()) Despertar(f.gameObject);
        }

        /// <summary>
        /// Copies the hierarchy with every field of every component; a reference to an object inside
        /// the original, alone or in an array, points at its copy, and arrays are copied.
        /// </summary>
        internal static GameObject Clonar(GameObject original, Vector3 posicao, Quaternion rotacao)
        {
            var mapa = new Dictionary<Object, Object>();
            var copia = Copiar(original, null, mapa);
            foreach (var par in mapa)
                if (par.Value is Component c && !(c is Transform))
                    for (var t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(c, Mapear(f.GetValue(par.Key), mapa));
            copia.name = original.name + "(Clone)";
            copia.transform.position = posicao;
            copia.transform.rotation = rotacao;
            Despertar(copia);
            return copia;
        }

        static GameObject Copiar(GameObject o, Transform pai, Dictionary<Object, Object> mapa)
        {
            var c = new GameObject(o.name) { tag = o.tag, layer = o.layer, ativo = o.ativo };
            mapa[o] = c;
            mapa[o.transform] = c.transform;
            c.transform.pai = pai;
            pai?.filhos.Add(c.transform);
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localRotation = o.transform.localRotation;
            foreach (var comp in o.componentes.Where(x => !(x is Transform)))
            {
                var nova = (Component)Activator.CreateInstance(comp.GetType());
                c.Anexar(nova);
                mapa[comp] = nova;
            }
            foreach (var f in o.transform.filhos) Copiar(f.gameObject, c.transform, mapa);
            return c;
        }

        static object Mapear(object valor, Dictionary<Object, Object> mapa)
        {
            if (valor is Object o) return mapa.TryGetValue(o, out var copia) ? copia : o;
            if (!(valor is Array a)) return valor;
            a = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++) a.SetValue(Mapear(a.GetValue(i), mapa), i);
            return a;
        }

        internal static void Destruir(GameObject o, float segundos)
        {
            if (o) destruicoes.Add((o, tempo + segundos));
        }

        static void Eliminar(GameObject o)
        {
            if (!o) return;
            Marcar(o);
            o.transform.pai?.filhos.Remove(o.transform);
            objetos.RemoveAll(x => x.destruido);
        }

        /// <summary>OnDestroy, once, on the behaviours that were awake.</summary>
        static void Marcar(GameObject o)
        {
            if (o.destruido) return;
            foreach (var b in o.componentes.OfType<MonoBehaviour>().Where(b => b.acordado).ToArray()) Chamar(b, "OnDestroy");
            o.destruido = true;
            o.componentes.ForEach(c => c.destruido = true);
            o.transform.filhos.ForEach(f => Marcar(f.gameObject));
        }

        /// <summary>Runs to the first yield at once; WaitForSeconds resumes it in game time.</summary>
        internal static void IniciarCorrotina(MonoBehaviour b, string nome)
        {
            if (!(Chamar(b, nome) is IEnumerator passos)) return;
            var c = new Corrotina { dono = b, nome = nome, passos = passos };
            corrotinas.Add(c);
            Avancar(c);
        }

        /// <summary>Every coroutine of that name on that behaviour, the running one too.</summary>
        internal static void PararCorrotina(MonoBehaviour b, string nome)
        {
            foreach (var c in corrotinas)
                if (c.dono == b && c.nome == nome) c.parada = true;
        }

        static void Avancar(Corrotina c)
        {
            try
            {
                if (!c.passos.MoveNext()) c.parada = true;
                else c.retomar = tempo + (c.passos.Current is WaitForSeconds w ? w.segundos : 0);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"{c.dono.gameObject.name}.{c.nome}: {e}");
                c.parada = true;
            }
        }

        /// <summary>
        /// Moves the bodies that aren't kinematic, then sends OnTriggerEnter and OnTriggerExit to both
        /// sides when two boxes start or stop overlapping, one a trigger and one with a Rigidbody on it
        /// or a parent.
        /// </summary>
        static void Fisica()
        {
            var ativos = objetos.Where(o => o.activeInHierarchy).ToList();
            foreach (var rb in ativos.SelectMany(o => o.componentes.OfType<Rigidbody>()))
                if (!rb.isKinematic) rb.transform.position += rb.velocity * (float)Passo;

            var caixas = ativos.SelectMany(o => o.componentes.OfType<BoxCollider>()).Select(c => (
                c,
                centro: c.transform.position + c.transform.rotation * c.center,
                corpo: TemCorpo(c.transform))).ToList();
            var agora = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < caixas.Count; i++)
                for (int j = i + 1; j < caixas.Count; j++)
                {
                    var (a, b) = (caixas[i], caixas[j]);
                    var d = a.centro - b.centro;
                    var s = (a.c.size + b.c.size) / 2;
                    if ((a.c.isTrigger || b.c.isTrigger) && (a.corpo || b.corpo)
                        && Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z)
                        agora.Add((a.c, b.c));
                }
            var antes = contatos;
            contatos = agora;
            foreach (var p in agora.Where(p => !antes.Contains(p)).ToList()) Tocar(p, "OnTriggerEnter");
            foreach (var p in antes.Where(p => !agora.Contains(p)).ToList())
                if (Presente(p.Item1) && Presente(p.Item2)) Tocar(p, "OnTriggerExit");
        }

        static bool TemCorpo(Transform t) => t != null && (t.GetComponent<Rigidbody>() != null || TemCorpo(t.parent));

        static bool Presente(Collider c) => c && c.gameObject.activeInHierarchy;

        static void Tocar((Collider a, Collider b) p, string mensagem)
        {
            if (Presente(p.a)) Enviar(p.a.gameObject, mensagem, p.b);
            if (Presente(p.b)) Enviar(p.b.gameObject, mensagem, p.a);
        }

        /// <summary>
        /// An active Renderer is visible while it lies in front of the main camera within its far
        /// distance; OnBecameInvisible comes when that ends.
        /// </summary>
        static void Visibilidade()
        {
            var cam = Camera.main;
            foreach (var r in objetos.SelectMany(o => o.componentes.OfType<Renderer>()).ToList())
            {
                bool ativo = r && r.gameObject.activeInHierarchy, estava = visiveis.Remove(r);
                float z = cam ? Vector3.Dot(r.transform.position - cam.transform.position, cam.transform.rotation * Vector3.forward) : -1;
                if (ativo && z > 0 && z <= cam.farClipPlane) visiveis.Add(r);
                else if (ativo && estava) Enviar(r.gameObject, "OnBecameInvisible");
            }
        }
    }
}
