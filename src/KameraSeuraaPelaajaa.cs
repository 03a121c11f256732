/*
 * Each frame eases toward the player's x and y at z -10; y stops following once the player is at
 * or below -1.
 */
using UnityEngine;

public class KameraSeuraaPelaajaa : MonoBehaviour
{
    public Transform pelaaja;
    public float kameranNopeus;
    private float kameraY;
    private float kameraX;

    void Start()
    {
        
    }

    
    void Update()
    {
        if (pelaaja.position.y > -1f)
        {
            kameraY = pelaaja.position.y;
        }
        


        kameraX = pelaaja.position.x;

        transform.position = Vector3.Lerp(transform.position, new Vector3(kameraX, kameraY, -10f),0.01f * kameranNopeus);
    }
}
