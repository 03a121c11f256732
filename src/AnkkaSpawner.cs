using UnityEngine;

public class AnkkaSpawner : MonoBehaviour
{
    public GameObject ankka;
    // Start is called before the first frame update
    void Start()
    {
        // Spawns once a second from one second after start; while no round is running, the spawn
        // is skipped but the timer still runs.
        InvokeRepeating("SpawnaaAnkka", 1f, 1f);
    }

    
    private void SpawnaaAnkka()
    {
        if(GameManager.peliKaynnissa)
        {
            Instantiate(ankka, transform.position, Quaternion.identity);
        }
    }
}
