/*
 * When an object tagged Pelaaja enters its trigger, spawns veriRoiseke at the contact point one
 * unit back along z, removes one life through GameManager, then destroys itself.
 */
using UnityEngine;

public class AnkkaVihollinen : MonoBehaviour
{
    public GameObject veriRoiseke;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Pelaaja"))
        {
            GameObject r = Instantiate(veriRoiseke, collision.ClosestPoint(transform.position), Quaternion.identity);
            r.transform.Translate(Vector3.back);
            GameManager.Instanssi.VahennaElamia(1);
            Destroy(gameObject);
        }
    }

}
