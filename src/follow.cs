/*
 * Snaps this object's position to nave's position every frame.
 */
using UnityEngine;

public class follow : MonoBehaviour
{
    public Transform nave;
    void Update()
    {
        gameObject.transform.position = nave.transform.position;
    }
}
