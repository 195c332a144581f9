/*
 * Spins the object about its local z axis at speed degrees per second.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
    public float speed = 2f;

    private void Update()
    {
        transform.Rotate(Vector3.forward * Time.deltaTime * speed);
    }
}
