using UnityEngine;

/// <summary>
/// Has no behaviour; it acts only as a component marker.
/// </summary>
public class Powerpointer : MonoBehaviour
{


      
}// Class End-
