// The start: builds the scene in code and runs the input lines of README.md.
using System;
using System.Linq;
using TMPro;
using UnityEngine;

public static class Esimerkki
{
    /// <summary>
    /// Both fields are static so that Tila can read them after the build; each scene load runs
    /// RakennaScene again and points them at the new objects.
    /// </summary>
    public static GameObject pelaaja, tausta;

    public static void Main()
    {
        Aloita();
        // Reads lines until the input ends. Each line first runs its frames and then prints one
        // state line.
        for (string rivi; (rivi = Console.ReadLine()) != null;)
        {
            AjaRivi(rivi);
            Console.WriteLine(Tila());
        }
    }

    public static void Aloita()
    {
        // Registering the builder under index 0 means a later Lataa(0), including one set off by
        // SceneManager.LoadScene(0) at the end of a frame, rebuilds this same scene.
        Maailma.rakentajat[0] = RakennaScene;
        Maailma.Lataa(0);
    }

    static GameObject Olio(float x, float y, float z = 0)
    {
        var g = new GameObject();
        g.transform.position = new(x, y, z);
        return g;
    }

    static void Laatikko(GameObject g, float leveys, float korkeus, bool liipaisin = false)
    {
        // The stub Collider2D is itself a box, so each call adds one more box to the object.
        var laatikko = g.AddComponent<Collider2D>();
        laatikko.size = new(leveys, korkeus);
        laatikko.isTrigger = liipaisin;
    }

    static void RakennaScene()
    {
        pelaaja = Olio(0, 0);
        pelaaja.tag = "Pelaaja";
        pelaaja.AddComponent<SpriteRenderer>();
        pelaaja.AddComponent<Animator>();
        pelaaja.AddComponent<Rigidbody2D>();
        Laatikko(pelaaja, 1, 1);
        var liike = pelaaja.AddComponent<PelaajanLiikkuminen>();
        liike.nopeus = 5;
        liike.hyppyVoima = 400;
        pelaaja.AddComponent<HiirellaRaahaaminen>();

        var kamera = Olio(0, 0, -10);
        kamera.AddComponent<Camera>();
        var seuraa = kamera.AddComponent<KameraSeuraaPelaajaa>();
        seuraa.pelaaja = pelaaja.transform;
        seuraa.kameranNopeus = 5;

        var maa = Olio(0, -2);
        Laatikko(maa, 20, 2);
        // The ground gets a solid box and a trigger box of the same size. The solid one is what
        // the frame lands bodies on. The trigger copy makes touches with the ground produce
        // trigger messages, since the frame only reports pairs where one of the boxes is a
        // trigger.
        Laatikko(maa, 20, 2, true);

        var roiske = Olio(0, 0);
        roiske.AddComponent<VeriRoiske>();
        var ankka = Olio(0, 0);
        ankka.AddComponent<Rigidbody2D>();
        Laatikko(ankka, 1, 1);
        Laatikko(ankka, 1, 1, true);
        ankka.AddComponent<AnkkaVihollinen>().veriRoiseke = roiske;
        // The head is placed at (0, 0.7) before it gets a parent. After parenting, that value acts
        // as an offset above the duck.
        var paa = Olio(0, 0.7f);
        paa.transform.parent = ankka.transform;
        Laatikko(paa, 0.5f, 0.2f, true);
        paa.AddComponent<AnkkaPaaHit>();
        var spawner = Olio(4, 2);
        spawner.AddComponent<AnkkaSpawner>().ankka = ankka;

        var hallinta = Olio(0, 0).AddComponent<GameManager>();
        hallinta.pelaaja = pelaaja.transform;
        hallinta.isoVeri = roiske;
        hallinta.elamatTeksti = Olio(0, 0).AddComponent<TextMeshPro>();
        hallinta.aikaTeksti = Olio(0, 0).AddComponent<TextMeshPro>();
        hallinta.aikaTeksti.text = "60";
        hallinta.elamatAlussa = 3;
        hallinta.aikaAlussa = 60;

        tausta = Olio(0, 0);
        tausta.AddComponent<SpriteRenderer>().bounds.size = new(20, 12, 0);
        tausta.AddComponent<ParallaxEfekti>().parallaxEffect = 30;

        // Only these six objects join the world, in this order, and each gets Awake. The duck, its
        // head, the splash and the two text objects stay outside it as models. They get no frames
        // and are not counted by Tila. They are only copied with Instantiate.
        new[] { kamera, pelaaja, maa, spawner, hallinta.gameObject, tausta }.ToList().ForEach(Maailma.Lisaa);
    }

    public static void AjaRivi(string rivi)
    {
        var sanat = rivi.Split();
        // The held set is replaced for every line, so L and R hold only for that line's frames. U
        // goes into the pressed set, which Kehys clears after the first frame, so a jump key
        // counts once.
        Input.pidetyt = new();
        if (sanat.Contains("L")) Input.pidetyt.Add(KeyCode.LeftArrow);
        if (sanat.Contains("R")) Input.pidetyt.Add(KeyCode.RightArrow);
        if (sanat.Contains("U")) Input.painetut.Add(KeyCode.UpArrow);
        int m = Array.IndexOf(sanat, "M");
        // The assignment sets the mouse state on every line. With no "M", IndexOf gives -1 and the
        // button is released. For "1 M 460 360", m is 2 and the mouse is at (460, 360).
        if (Input.hiiriPohjassa = m > 0)
        {
            Input.mousePosition = new(float.Parse(sanat[m + 1]), float.Parse(sanat[m + 2]), 0);
        }
        // The first word is the frame count, so "0" runs no frames and only prints the state.
        for (int i = int.Parse(sanat[0]); i > 0; i--)
        {
            Maailma.Kehys();
        }
    }

    public static string Tila()
    {
        var p = pelaaja.transform.position;
        var k = Camera.main.transform.position;
        var h = GameManager.Instanssi;
        // The counts use only objects in the world, so the duck and splash models from
        // RakennaScene never add to ankat or roiskeet.
        return $"t={Maailma.kello:F2} pelaaja=({p.x:F2}, {p.y:F2}) flipX={pelaaja.GetComponent<SpriteRenderer>().flipX} "
            + $"elamat={h.elamatTeksti.text} aika={h.aikaTeksti.text} kaynnissa={GameManager.peliKaynnissa} ankat={Maailma.Kaikki<AnkkaVihollinen>().Count()} roiskeet={Maailma.Kaikki<VeriRoiske>().Count()} kamera=({k.x:F2}, {k.y:F2}) tausta={tausta.transform.position.x:F2}";
    }
}
