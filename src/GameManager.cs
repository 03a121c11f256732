/*
 * Runs one round: Start copies the starting lives and time into counters, sets the static
 * peliKaynnissa flag that other scripts poll, and ticks a one-second countdown. Running out of
 * lives or time calls PelinLopetus, which spawns a large splash at the player, hides its sprite,
 * clears the flag and reloads the active scene three seconds later.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public Transform pelaaja;
    public GameObject isoVeri;
    public TextMeshPro elamatTeksti;

    private int elamat;
    public int elamatAlussa;

    public TextMeshPro aikaTeksti;
    private int aika;
    public int aikaAlussa;

    public static bool peliKaynnissa;

    private static GameManager instanssi;
    public static GameManager Instanssi
    {
        get { return instanssi; }
    }

    void Awake()
    {
        // Only the first instance is reachable through Instanssi; any later one destroys its own
        // GameObject.
        if(instanssi != null && instanssi != this)
        {
            Destroy(gameObject);
            return;
        }

        instanssi = this;
    }
    void Start()
    {
        PelinAloitus();
    }

    private void PelinAloitus()
    {
        aika = aikaAlussa;
        elamat = elamatAlussa;
        elamatTeksti.text = elamat.ToString();
        peliKaynnissa = true;
        InvokeRepeating("Ajastin", 1f, 1f);
    }

    public void PelinLopetus()
    {
        // Because of this guard, calls from the timer, lives or falling player after the first do
        // nothing.
        if(!peliKaynnissa)
        {
            return;
        }
        GameObject r = Instantiate(isoVeri, pelaaja.position, Quaternion.identity);
        r.transform.Translate(Vector3.back);
        pelaaja.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        peliKaynnissa = false;
        Invoke("PalautaScene", 3f);
        
    }
    private void PalautaScene()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void LisaaElamia(int lisaElamat)
    {
        elamat += lisaElamat;
        elamatTeksti.text = elamat.ToString();
    }

    public void VahennaElamia(int miinusElamat)
    {
        elamat -= miinusElamat;
        elamatTeksti.text = elamat.ToString();
        if(elamat <= 0)
        {
            PelinLopetus();
            // Overwrites a negative count so the label never shows below zero; for example, 1 life
            // minus 3 gives -2 but displays 0.
            elamatTeksti.text = "0";
        }
    }

    private void Ajastin()
    {
        if(peliKaynnissa)
        {
            aika -= 1;
            aikaTeksti.text = aika.ToString();
            if (aika <= 0)
            {
                PelinLopetus();
            }
        }
    }

}
