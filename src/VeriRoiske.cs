/*
 * Destroys its own GameObject six seconds after it starts.
 */
using UnityEngine;

public class VeriRoiske : MonoBehaviour
{
    private void Start()
    {
        Invoke("Tuhoa", 6f);
    }

    private void Tuhoa()
    {
        Destroy(gameObject);
    }

}
