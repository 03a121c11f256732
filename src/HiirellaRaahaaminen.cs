/*
 * Keeps a dragged object under the mouse, 10 units past the main camera's z.
 */
using UnityEngine;

public class HiirellaRaahaaminen : MonoBehaviour
{
    private void OnMouseDrag()
    {
        transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + (Vector3.forward * 10);
    }
}
