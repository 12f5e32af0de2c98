/*
 * Stretches the attached LineRenderer every frame between startposition and endposition, at a
 * width of 0.5 set once in Start.
 */
using UnityEngine;

public class PlayerLaser : MonoBehaviour
{
    public Transform startposition;
    public Transform endposition;
    private LineRenderer Laserline;


    void Start()
    {
        Laserline = GetComponent<LineRenderer>();
        Laserline.SetWidth(.5f, .5f);


    }


    void Update()
    {
        Laserline.SetPosition(0, startposition.position);
        Laserline.SetPosition(1, endposition.position);
    }
}// Class End-
