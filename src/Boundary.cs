/*
 * Serializable set of minimum and maximum X and Z limits, editable in the Inspector.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Fabric;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;




[System.Serializable]
public class Boundary
{
    public float xmin, xmax, zmin, zmax;
}
