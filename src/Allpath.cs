/*
 * Holds a list of SWS PathManager objects set in the Inspector, reached through the static
 * instance that Awake assigns.
 */
using System.Collections.Generic;
using UnityEngine;
using SWS;
public class Allpath : MonoBehaviour
{
    public static Allpath instance;
    public List<PathManager> ALLpathlist = new List<PathManager>();

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
