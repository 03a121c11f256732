/*
 * Drives the game scripts through the same line format as the example program. Each test rebuilds
 * scene 0 in the constructor, runs lines of frame counts and keys through Aja, and then matches
 * pieces of the printed state or reads objects directly. Frame count, pending invokes and input
 * sets are static and are not reset by Aloita.
 */
using TMPro;
using UnityEngine;
using Xunit;

// One class: the tests run one at a time on the static scene, each on a new one.
public class PeliTestit
{
    GameManager H => GameManager.Instanssi;
    Transform Pelaaja => Esimerkki.pelaaja.transform;
    /// <summary>
    /// The newest object in the world. The tests read it right after a splash is copied in, so it
    /// must be the last Instantiate.
    /// </summary>
    Vector3 Roiske => Maailma.objektit[^1].transform.position;

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts by loading scene 0 again.
    /// </summary>
    public PeliTestit() => Esimerkki.Aloita();

    static string Aja(string rivi)
    {
        Esimerkki.AjaRivi(rivi);
        return Esimerkki.Tila();
    }

    [Fact]
    public void Kello()
    {
        // Fifty frames cover 1.00 s of frame clock (50 × 0.02). The shown time is expected to drop
        // only on the following frame.
        Assert.Contains("elamat=3 aika=60", Aja("50"));
        Assert.Contains("aika=59", Aja("1"));
    }

    [Fact]
    public void AikaLoppuu()
    {
        H.aikaAlussa = 1;
        Aja("51");
        // Vector3.back is (0, 0, -1), so the splash is expected on the player, one unit toward the
        // camera.
        Assert.Equal(Pelaaja.position + Vector3.back, Roiske);
        Assert.False(Esimerkki.pelaaja.GetComponent<SpriteRenderer>().enabled);
        Assert.Contains("(0.00, -0.50) flipX=False elamat=3 aika=0 kaynnissa=False", Aja("100 R"));
        Assert.Contains("aika=60 kaynnissa=True", Aja("51"));
    }

    [Fact]
    public void Elamat()
    {
        Aja("1");
        H.LisaaElamia(2);
        Assert.Contains("elamat=5", Aja("0"));
        H.VahennaElamia(6);
        H.VahennaElamia(1);
        Assert.Contains("elamat=0 aika=60 kaynnissa=False ankat=0 roiskeet=1", Aja("0"));
    }

    [Fact]
    public void YksiGameManager()
    {
        var toinen = new GameObject().AddComponent<GameManager>();
        Maailma.Lisaa(toinen.gameObject);
        var vanha = H;
        vanha.PelinLopetus();
        Aja("151");
        // A destroyed object compares equal to null through the stub's == operator. That is what
        // makes the two null checks possible.
        Assert.True(toinen == null && vanha == null && H != null);
    }

    [Fact]
    public void Spawner()
    {
        Assert.Contains("ankat=2", Aja("101"));
        H.PelinLopetus();
        Assert.Contains("ankat=2", Aja("100"));
    }

    [Fact]
    public void AnkkaanTormays()
    {
        Aja("51");
        Assert.Contains("elamat=2 aika=59 kaynnissa=True ankat=0 roiskeet=1", Aja("40 R"));
        Assert.InRange(Roiske.x, 3.4f, 3.7f);
        Assert.Equal(-1, Roiske.z);
    }

    [Fact]
    public void AnkanPaa()
    {
        Aja("90");
        Pelaaja.position = new(4, 0.75f, 0);
        Assert.Contains("elamat=3 aika=59 kaynnissa=True ankat=0", Aja("1"));
    }

    [Fact]
    public void PelaajaJaHyppy()
    {
        var anim = Esimerkki.pelaaja.GetComponent<Animator>();
        Aja("30");
        Assert.Contains("(1.00, -0.50) flipX=True", Aja("10 R"));
        Aja("1 U");
        Assert.Contains("(0.50, 0.38) flipX=False", Aja("5 L U"));
        Assert.Equal("Hyppy", anim.tila);
        Assert.Equal(5, anim.arvot["Nopeus"]);
        Pelaaja.position = new(0, -6.5f, 0);
        Assert.Contains("kaynnissa=False", Aja("1"));
    }

    [Fact]
    public void Kamera()
    {
        Assert.Contains("kamera=(-28.00, -0.97)", Aja("300 L"));
    }

    [Fact]
    public void Parallax()
    {
        Aja("1");
        Camera.main.transform.position = new(40, 0, -10);
        Assert.Contains("kamera=(36.10, -0.00) tausta=30.83", Aja("2"));
    }

    [Fact]
    public void Raahaus()
    {
        Aja("1 M 400 300");
        // Worked drag: (460, 360) maps to the camera position plus ((460 - 400) / 60, (360 - 300)
        // / 60) = +(1, 1). The first line picked the box under the screen centre, and holding the
        // button keeps that target.
        Assert.Contains("(1.00, 1.00)", Aja("1 M 460 360"));
        // ScreenToWorldPoint adds the camera's z of -10, so this checks that the drag keeps the
        // player at z = 0.
        Assert.Equal(0, Pelaaja.position.z);
    }

    [Fact]
    public void PelaajanElamat()
    {
        var g = new GameObject();
        // The text sits on a direct child, which is as deep as the stub's GetComponentInChildren
        // looks.
        new GameObject().AddComponent<TextMeshPro>().transform.parent = g.transform;
        var p = g.AddComponent<PelaajanElamat>();
        Maailma.Lisaa(g);
        Aja("1");
        p.VahennaElama();
        Assert.Equal("2", p.GetComponentInChildren<TextMeshPro>().text);
        p.VahennaElama();
        p.VahennaElama();
        Assert.Equal(0, Maailma.ladattava);
        // The third loss is expected to request scene 0. Clearing the request keeps the next Aja
        // from reloading the scene under this test.
        Maailma.ladattava = null;
        g.transform.position = new(0, -8, 0);
        Aja("1");
        Assert.True(p == null);
    }

    [Fact]
    public void VeriRoiske()
    {
        Object.Instantiate(H.isoVeri, default, Quaternion.identity);
        // Worked: 299 frames bring the clock up to 5.98 s of this test with the copy still alive.
        // Two more frames pass 6 s, and it is expected to be gone.
        Assert.Contains("roiskeet=1", Aja("299"));
        Assert.Contains("roiskeet=0", Aja("2"));
    }
}
