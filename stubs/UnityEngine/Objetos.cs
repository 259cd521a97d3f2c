// Stand-in for the game engine (UnityEngine), which can't be had here: objects, components,
// behaviours and the transform hierarchy, with the members that the game's scripts call, and
// AddComponent and activeInHierarchy for the host that builds the scenes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destruido;

        /// <summary>A destroyed object counts as null.</summary>
        public static implicit operator bool(Object o) => !(o is null) && !o.destruido;
        public static bool operator ==(Object a, Object b) => (bool)a == (bool)b && (!a || ReferenceEquals(a, b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object
        {
            // Passing a component as original throws here, because the cast gives null; Unity
            // instead clones the component's GameObject and returns the copied component.
            var t = (original as GameObject).transform;
            return Instantiate(original, t.position, t.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Motor.Clonar(original as GameObject, position, rotation) as T;

        /// <summary>At the end of the frame, or once t seconds of game time have passed.</summary>
        public static void Destroy(Object obj, float t = 0) => Motor.Destruir(obj as GameObject, t);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool ativo = true;
        internal readonly List<Component> componentes = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Motor.objetos.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => ativo;
        public bool activeInHierarchy => ativo && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Here only a first activation wakes behaviours, and OnDisable is never sent; Unity
            // sends OnDisable on each deactivation and OnEnable on each reactivation.
            ativo = value;
            Motor.Despertar(this);
        }

        /// <summary>Public arrays of a behaviour start empty, as the engine's serializer leaves them.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            // Awake and OnEnable are not sent here, so the new behaviour gets no messages until a
            // later Despertar; Unity sends both at once when the object is active.
            Anexar(c);
            foreach (var f in typeof(T).GetFields())
                if (c is MonoBehaviour && f.FieldType.IsArray && f.GetValue(c) == null)
                    f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            return c;
        }

        internal void Anexar(Component c)
        {
            c.gameObject = this;
            componentes.Add(c);
        }

        public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        /// <summary>Active objects only, this one first.</summary>
        public T[] GetComponentsInChildren<T>() => Hierarquia().Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.OfType<T>()).ToArray();

        internal IEnumerable<GameObject> Hierarquia() => new[] { this }.Concat(transform.filhos.SelectMany(f => f.gameObject.Hierarquia()));

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Motor.objetos.Find(o => o.tag == tag && o.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool acordado, iniciado;

        public void StartCoroutine(string methodName) => Motor.IniciarCorrotina(this, methodName);
        public void StopCoroutine(string methodName) => Motor.PararCorrotina(this, methodName);
    }

    public enum Space { World, Self }

    /// <summary>Position and rotation, local to the parent; the world pose comes from the parent chain.</summary>
    public class Transform : Component
    {
        Quaternion rotacaoLocal = Quaternion.identity;
        internal Transform pai;
        internal readonly List<Transform> filhos = new List<Transform>();

        public Transform parent => pai;
        public Vector3 localPosition { get; set; }

        public Quaternion localRotation
        {
            get => rotacaoLocal;
            set => rotacaoLocal = value.Normalizado();
        }

        public Vector3 position
        {
            get => pai is null ? localPosition : pai.position + pai.rotation * localPosition;
            set => localPosition = pai is null ? value : Quaternion.Inverse(pai.rotation) * (value - pai.position);
        }

        public Quaternion rotation
        {
            get => pai is null ? rotacaoLocal : pai.rotation * rotacaoLocal;
            set => localRotation = pai is null ? value : Quaternion.Inverse(pai.rotation) * value.Normalizado();
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        /// <summary>Keeps the world pose.</summary>
        public void SetParent(Transform p)
        {
            var (posicao, rotacao) = (position, rotation);
            pai?.filhos.Remove(this);
            pai = p;
            p?.filhos.Add(this);
            position = posicao;
            rotation = rotacao;
        }

        /// <summary>
        /// Only a direct child's name matches here; Unity also accepts paths such as "a/b".
        /// </summary>
        public Transform Find(string n) => filhos.Find(f => f.gameObject.name == n);
        public Transform GetChild(int index) => filhos[index];

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            var q = Quaternion.Euler(eulers.x, eulers.y, eulers.z);
            if (relativeTo == Space.Self) localRotation = rotacaoLocal * q;
            else rotation = q * rotation;
        }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
            => position += relativeTo == Space.Self ? rotation * translation : translation;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }
}
