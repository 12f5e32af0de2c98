/*
 * Destroys its object after lifetime seconds and sets its AudioSource volume from the "value"
 * pref.
 */
using UnityEngine;

public class DestroyByTime : MonoBehaviour
{
  
	public float lifetime;
    // Use this for initialization
    AudioSource asource;
    void Start()
	{
        asource = GetComponent<AudioSource>();
		Destroy(gameObject, lifetime);
        asource.volume = PlayerPrefs.GetFloat("value");
    }
}
