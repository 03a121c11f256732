/*
 * Scrolls a background sprite at a fraction of the camera's x and moves its start point one sprite
 * width when the camera passes it, so the sprite repeats.
 */
using UnityEngine;

public class ParallaxEfekti : MonoBehaviour
{
    private float pituus, aloitusKoh;
    public GameObject kam;
    public float parallaxEffect;

    // Start is called before the first frame update
    void Start()
    {
        kam = Camera.main.transform.gameObject;
        aloitusKoh = transform.position.x;
        pituus = GetComponent<SpriteRenderer>().bounds.size.x;
    }

    // Update is called once per frame
    void Update()
    {
        // With parallaxEffect 30 and camera x 20, the sprite shifts by 6 and kameraVaikutus is 14;
        // with width 10 and start 0, 14 > 10 moves the start to 10.
        float kameraVaikutus = kam.transform.position.x * (1 - (parallaxEffect * 0.01f));
        float etaisyys = (kam.transform.position.x * parallaxEffect * 0.01f);

        transform.position = new Vector3(aloitusKoh + etaisyys, transform.position.y, transform.position.z);

        if(kameraVaikutus > aloitusKoh + pituus)
        {
            aloitusKoh += pituus;
            Debug.Log("563");
        }
        else if (kameraVaikutus < aloitusKoh - pituus)
        {
            aloitusKoh -= pituus;
        }
            

    }
}
