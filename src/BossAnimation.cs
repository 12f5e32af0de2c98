/*
 * Holds an Animator reference that can be set in the Unity editor; Start and Update are empty.
 */
using UnityEngine;

public class BossAnimation : MonoBehaviour
{
    public Animator Boss;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
