// A plain stand-in for Unity and TextMeshPro: what src/ and the example use, and a frame (Maailma).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static Vector2 down = new(0, -1);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 back = new(0, 0, -1), forward = new(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b + a * -1) * Math.Clamp(t, 0, 1);
}

public struct Quaternion { public static Quaternion identity; }

public struct Bounds { public Vector3 size; }

public enum KeyCode { LeftArrow, RightArrow, UpArrow }

public static class Mathf { public static float Abs(float f) => Math.Abs(f); }

public static class Debug { public static void Log(object viesti) => Console.WriteLine(viesti); }

public class Object
{
    internal bool tuhottu;

    // A destroyed object equals null, as in Unity.
    public static bool operator ==(Object a, Object b) => a is null || a.tuhottu ? b is null || b.tuhottu : ReferenceEquals(a, b);
    public static bool operator !=(Object a, Object b) => !(a == b);

    public static void Destroy(Object o)
    {
        // Here destruction is immediate: the object compares equal to null at once. Unity delays
        // destroying it until after the current update loop.
        o.tuhottu = true;
        if (o is GameObject g)
        {
            g.osat.ForEach(Destroy);
            g.lapset.ForEach(Destroy);
        }
    }

    /// <summary>
    /// The rotation argument is ignored here, whereas Unity applies it to the copy.
    /// </summary>
    public static GameObject Instantiate(GameObject malli, Vector3 paikka, Quaternion kierto)
    {
        var g = Kopioi(malli);
        g.transform.position = paikka;
        Maailma.Lisaa(g);
        return g;
    }

    static GameObject Kopioi(GameObject malli)
    {
        var g = new GameObject { tag = malli.tag };
        foreach (var osa in malli.osat)
        {
            var kopio = (Component)osa.MemberwiseClone();
            kopio.gameObject = g;
            g.osat.Add(kopio);
        }
        malli.lapset.ForEach(l => Kopioi(l).transform.parent = g.transform);
        return g;
    }
}

public class GameObject : Object
{
    public string tag;
    internal List<Component> osat = new();
    internal List<GameObject> lapset = new();
    public Transform transform => GetComponent<Transform>() ?? AddComponent<Transform>();
    public bool CompareTag(string t) => tag == t;
    public T GetComponent<T>() => osat.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var osa = new T { gameObject = this };
        osat.Add(osa);
        return osa;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    /// <summary>
    /// Only the object itself and its direct children are searched here, while Unity searches the
    /// whole hierarchy below it.
    /// </summary>
    public T GetComponentInChildren<T>() => gameObject.lapset.Prepend(gameObject).SelectMany(g => g.osat).OfType<T>().FirstOrDefault();
}

public class Transform : Component
{
    Transform vanhempi;
    Vector3 paikka;

    public Transform parent
    {
        get => vanhempi;
        // The stored position stays as it was and becomes an offset from the new parent, so the
        // world position changes. Setting parent in Unity keeps the world position. The child is
        // also not removed from any earlier parent's list.
        set => (vanhempi = value).gameObject.lapset.Add(gameObject);
    }

    public Vector3 position
    {
        get => vanhempi is null ? paikka : vanhempi.position + paikka;
        set => paikka = vanhempi is null ? value : value + vanhempi.position * -1;
    }

    public void Translate(Vector3 siirto) => position += siirto;
}

public class MonoBehaviour : Component
{
    public void Invoke(string nimi, float viive) => InvokeRepeating(nimi, viive, 0);
    public void InvokeRepeating(string nimi, float viive, float vali) => Maailma.kutsut.Add((this, nimi, Maailma.kello + viive, vali));
}

public class SpriteRenderer : Component
{
    public bool enabled = true, flipX;
    public Bounds bounds;
}

public class Animator : Component
{
    public Dictionary<string, float> arvot = new();
    public string tila;
    public void SetFloat(string nimi, float arvo) => arvot[nimi] = arvo;
    public void Play(string nimi) => tila = nimi;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public void AddForce(Vector2 f) => velocity = new(velocity.x + f.x * Maailma.dt, velocity.y + f.y * Maailma.dt);
}

public class Collider2D : Component
{
    public Vector2 size = new(1, 1);
    public bool isTrigger;
    internal Vector2 keski => transform.position;
    public Vector2 ClosestPoint(Vector2 p) => new(Math.Clamp(p.x, keski.x - size.x / 2, keski.x + size.x / 2), Math.Clamp(p.y, keski.y - size.y / 2, keski.y + size.y / 2));
    internal bool Kohtaa(Vector2 p, Vector2 koko) => Math.Abs(p.x - keski.x) <= (size.x + koko.x) / 2 && Math.Abs(p.y - keski.y) <= (size.y + koko.y) / 2;
}

// A fixed 800 x 600 screen, 60 pixels a unit, centred on the camera.
public class Camera : Component
{
    /// <summary>
    /// Here it is the first camera in the world regardless of tag. Unity's Camera.main needs an
    /// enabled camera tagged MainCamera.
    /// </summary>
    public static Camera main => Maailma.Kaikki<Camera>().FirstOrDefault();
    public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - 400) / 60, (p.y - 300) / 60, p.z);
}

public static class Input
{
    public static HashSet<KeyCode> pidetyt = new(), painetut = new();
    public static bool hiiriPohjassa;
    public static Vector3 mousePosition;
    public static bool GetKey(KeyCode k) => pidetyt.Contains(k);
    public static bool GetKeyDown(KeyCode k) => painetut.Contains(k);
}

// The stand-in's own part: the scene, its builders, the clock and the frame.
public static class Maailma
{
    public const float dt = 0.02f;
    public static List<GameObject> objektit = new();
    public static Dictionary<int, Action> rakentajat = new();
    public static int aktiivinen, kehys;
    public static int? ladattava;
    public static float kello => kehys * dt;
    internal static List<(MonoBehaviour m, string nimi, float aika, float vali)> kutsut = new();
    static HashSet<(Collider2D, Collider2D)> kosketukset = new();
    static HashSet<MonoBehaviour> aloitetut = new();
    static GameObject raahattava;
    static bool hiiriOli;

    public static void Lisaa(GameObject g)
    {
        objektit.Add(g);
        g.lapset.ForEach(Lisaa);
        Laheta(g, "Awake");
    }

    internal static IEnumerable<T> Kaikki<T>() => objektit.SelectMany(o => o.osat).OfType<T>();

    public static void Lataa(int indeksi)
    {
        ladattava = null;
        objektit.ForEach(Object.Destroy);
        objektit.Clear();
        rakentajat[aktiivinen = indeksi]();
    }

    static void Laheta(GameObject g, string viesti, params object[] arvot) => g?.osat.OfType<MonoBehaviour>().ToList().ForEach(m => Laheta(m, viesti, arvot));

    /// <summary>
    /// Only non-public instance methods are looked up, so a public Start or Update is never called
    /// here; Unity calls such methods whether they are public or not.
    /// </summary>
    static void Laheta(MonoBehaviour m, string viesti, params object[] arvot) => (m.tuhottu ? null : m.GetType().GetMethod(viesti, BindingFlags.NonPublic | BindingFlags.Instance))?.Invoke(m, arvot);

    public static void Kehys()
    {
        var skriptit = Kaikki<MonoBehaviour>().ToList();
        skriptit.Where(aloitetut.Add).ToList().ForEach(m => Laheta(m, "Start"));
        skriptit.ForEach(m => Laheta(m, "Update"));
        foreach (var k in kutsut.Where(k => k.aika <= kello + 0.001f).ToList())
        {
            kutsut.Remove(k);
            if (k.vali > 0 && !k.m.tuhottu)
            {
                k.m.InvokeRepeating(k.nimi, k.vali, k.vali);
            }
            Laheta(k.m, k.nimi);
        }

        var laatikot = Kaikki<Collider2D>().ToList();
        foreach (var r in Kaikki<Rigidbody2D>())
        {
            r.velocity.y -= 9.81f * dt;
            r.transform.position += r.velocity * dt;
            // Landing on a solid box without a body stops the fall and the run.
            var oma = laatikot.First(c => c.gameObject == r.gameObject && !c.isTrigger);
            var alla = laatikot.FirstOrDefault(c => !c.isTrigger && c.GetComponent<Rigidbody2D>() == null && c.Kohtaa(oma.keski, oma.size));
            if (r.velocity.y < 0 && alla is not null)
            {
                r.transform.Translate(new(0, alla.keski.y + (alla.size.y + oma.size.y) / 2 - oma.keski.y, 0));
                r.velocity = default;
            }
        }

        var uudet = new HashSet<(Collider2D, Collider2D)>();
        foreach (var pari in from a in laatikot from b in laatikot select (a, b))
        {
            var (a, b) = pari;
            if (!a.tuhottu && !b.tuhottu && (a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Kohtaa(b.keski, b.size))
            {
                uudet.Add(pari);
                // Only Enter and Stay are sent. When a pair stops touching, no OnTriggerExit2D
                // follows, as Unity would send.
                Laheta(a.gameObject, kosketukset.Contains(pari) ? "OnTriggerStay2D" : "OnTriggerEnter2D", b);
            }
        }
        kosketukset = uudet;

        raahattava = !Input.hiiriPohjassa ? null : hiiriOli ? raahattava : laatikot.FirstOrDefault(c => c.Kohtaa(Camera.main.ScreenToWorldPoint(Input.mousePosition), default))?.gameObject;
        hiiriOli = Input.hiiriPohjassa;
        Laheta(raahattava, "OnMouseDrag");

        Input.painetut.Clear();
        objektit.RemoveAll(o => o.tuhottu);
        kehys++;
        if (ladattava is int i)
        {
            Lataa(i);
        }
    }
}
}

namespace UnityEngine.SceneManagement
{
public struct Scene { public int buildIndex; }

public static class SceneManager
{
    public static Scene GetActiveScene() => new() { buildIndex = Maailma.aktiivinen };
    public static void LoadScene(int indeksi) => Maailma.ladattava = indeksi;
}
}

namespace TMPro
{
public class TextMeshPro : UnityEngine.Component { public string text; }
}
