using UnityEngine;

public class BackupShow : MonoBehaviour
{
    public int Speed;
    void Start()
    {
       

        // Velocity is set once along the local up axis at start; a Rigidbody is required.
        GetComponent<Rigidbody>().velocity = transform.up * Speed;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
  
}
