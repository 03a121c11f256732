/*
 * Keeps a life count shown in a child TextMeshPro and reloads the active scene when the object
 * falls below y -7 or VahennaElama brings lives to zero.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PelaajanElamat : MonoBehaviour
{
    private int elamat;
    private TextMeshPro elamatTeksti;
    
    
    // Start is called before the first frame update
    void Start()
    {
        elamatTeksti = GetComponentInChildren<TextMeshPro>();
        // Fixed start value, separate from GameManager's elamatAlussa.
        elamat = 3;
        
    }

    
    private void Update()
    {
        if(transform.position.y < -7f)
        {
            PelaajaKuolee();
        }
    }

    public void VahennaElama()
    {
        elamat--;
        Debug.Log("SATTTUUU");
        elamatTeksti.text = elamat.ToString();
        if (elamat <= 0)
        {
            PelaajaKuolee();
        }
    }
    private void PelaajaKuolee()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
