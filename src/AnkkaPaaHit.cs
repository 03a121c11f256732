/*
 * Destroys the parent object when something tagged Pelaaja enters this trigger.
 */
using UnityEngine;

public class AnkkaPaaHit : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Pelaaja"))
        {
            Destroy(transform.parent.gameObject);  
        }
    }

}
