/*
 * Swings the object back and forth between pos1 and pos2 forever.
 */
using UnityEngine;

public class Backupship_movement : MonoBehaviour
{

    public Vector3 pos1 = new Vector3(158.7f, 54f, -88f);
    public Vector3 pos2 = new Vector3(181.9f, 54f, -88f);

    public float speed = 1;

    void Update()
    {
        // The sine is mapped to the range 0 to 1, so one full cycle takes 2π/speed seconds.
        transform.position = Vector3.Lerp(pos1, pos2, (Mathf.Sin(speed * Time.time) + 1) / 2);
    }
}
