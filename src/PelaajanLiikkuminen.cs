/*
 * While the round runs, arrow keys set horizontal velocity and sprite flip, and the Animator gets
 * the Nopeus parameter and Hyppy state; a jump needs olenMaassa, and falling too low ends the
 * round through GameManager.
 */
using UnityEngine;

public class PelaajanLiikkuminen : MonoBehaviour
{
    Rigidbody2D rb;
    public float nopeus = 100f;
    public bool olenMaassa;
    private bool nykaisi = false;

    public float hyppyVoima;

    Animator anim;

    SpriteRenderer rend;


    private void Start()
    {
        rend = GetComponent<SpriteRenderer>();
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody2D>();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.peliKaynnissa)
        {
            anim.SetFloat("Nopeus", Mathf.Abs(rb.velocity.x));

            if (Input.GetKey(KeyCode.LeftArrow))
            {
                rb.velocity = new Vector2(-nopeus, rb.velocity.y);
                rend.flipX = false;
            }
            // Both checks run, so with both arrows held the right arrow wins because it is applied
            // second.
            if (Input.GetKey(KeyCode.RightArrow))
            {
                rb.velocity = new Vector2(nopeus, rb.velocity.y);
                rend.flipX = true;
            }

            if (Input.GetKeyDown(KeyCode.UpArrow) && olenMaassa)
            {
                anim.Play("Hyppy");
                nykaisi = false;
                rb.AddForce(new Vector2(0, hyppyVoima));
                olenMaassa = false;
            }
            // The first frame of downward velocity gets one extra downward push of 100; nykaisi
            // blocks repeats until the next jump clears it.
            if (rb.velocity.y < 0 && !nykaisi)
            {
                rb.AddForce(Vector2.down * 100f);
                nykaisi = true;
            }
            // Below y -6 the round ends; PelinLopetus runs only once.
            if (transform.position.y < -6)
            {
                GameManager.Instanssi.PelinLopetus();
            }
        }

    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // Any overlapping trigger, not only ground, counts as being grounded.
        olenMaassa = true;
    }

}
