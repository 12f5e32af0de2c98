/*
 * Spawns the shot prefab at every spawn transform on a repeating timer, plus one extra volley, but
 * only when an active Player-tagged object exists at Start.
 */
using UnityEngine;
using System.Collections;

public class Weaponcontroller : MonoBehaviour
{
	public static Weaponcontroller instance;
	private AudioSource audiosource;
	[SerializeField]Transform player;
	Rigidbody rb;
	public Transform[] shotspawns;
	public GameObject shot;
	private GameObject pr;
	public float firerate;
	public float delay,WaitDelay;


	public  void Awake()
	{
		
		// Each Awake overwrites the static reference, so with several instances the last one to
		// wake is kept.
		instance = this;
	}
	void Start ()
	{
		pr = GameObject.FindGameObjectWithTag("Player");
		audiosource = GetComponent<AudioSource>();
		if (pr!=null && pr.activeSelf)
		{

			// First volley after delay seconds, then one every firerate seconds.
			InvokeRepeating ("Fire", delay, firerate);
			StartCoroutine (waitBolt ());
		} 
		else 
		{
			CancelInvoke ("Fire");
		}
	}
	void Fire ()
	{
		foreach (Transform shotspawn in shotspawns) 
		{
			Instantiate (shot, shotspawn.position, shotspawn.rotation);
		}
	}

	IEnumerator waitBolt()
	{
		yield return new WaitForSeconds (WaitDelay);
		Fire ();
	}
}
