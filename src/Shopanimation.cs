using UnityEngine;
using System.Collections;

public class Shopanimation : MonoBehaviour {
	
	public static Shopanimation inst;
	
	
	public void Awake()
	{
		inst = this;
	}
	// Use this for initialization
	void Start () 
	{
	
	}
	
	/// <summary>
	/// Must be run through StartCoroutine. The one-second wait matches the tween time, so the
	/// object is destroyed as the move ends.
	/// </summary>
	public IEnumerator Anim ( Vector3 Pos)
	{
		iTween.MoveTo(this.gameObject,iTween.Hash("position",Pos,"time",1,"islocal",true,"easetype","linear"));
		yield return new WaitForSeconds(1);
		Destroy(this.gameObject);
		yield break;

	}
	// Update is called once per frame
	void Update () {
	}
}
