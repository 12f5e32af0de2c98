using UnityEngine;

/// <summary>
/// Moves the object along world forward at scrollspeed units per second; startposition and
/// tilesizez are not read here.
/// </summary>
public class Bgscroll : MonoBehaviour
{

    public float scrollspeed;
    public float tilesizez;
    Vector3 startposition;
    // Use this for initialization
    void Start()
    {
        startposition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.forward * scrollspeed * Time.deltaTime;

    }
}
