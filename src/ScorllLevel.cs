/*
 * Sets the starting position of the level-select scrollbar from DDOL.Inst.Current_Level when the
 * scene starts, with a fixed value for each level from 2 to 21. The bar it moves is the first
 * Scrollbar on SM's own GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScorllLevel : MonoBehaviour {

	public Scrollbar SM;

	// Use this for initialization
	void Start () {
		// This is reset first, so level 1 and any level outside 2 to 21 leave the bar at 0.
		SM.GetComponent<Scrollbar> ().value = 0;
		if(DDOL.Inst.Current_Level==2)
		{
			SM.GetComponent<Scrollbar>().value = .04f;
		}
		else if(DDOL.Inst.Current_Level==3)
		{
			SM.GetComponent<Scrollbar>().value = .07f;

		}
		else if(DDOL.Inst.Current_Level==4)
		{
			SM.GetComponent<Scrollbar>().value = .14f;

		}
		else if(DDOL.Inst.Current_Level==5)
		{
			SM.GetComponent<Scrollbar>().value = .21f;

		}
		else if(DDOL.Inst.Current_Level==6)
		{
			// Some neighbouring levels share a position (5 and 6, 11 and 12, 15 and 16, 17 and 18,
			// 20 and 21), so the bar does not move between them.
			SM.GetComponent<Scrollbar>().value = .21f;

		}
		else if(DDOL.Inst.Current_Level==7)
		{
			SM.GetComponent<Scrollbar>().value = .29f;

		}
		else if(DDOL.Inst.Current_Level==8)
		{
			SM.GetComponent<Scrollbar>().value = .33f;

		}
		else if(DDOL.Inst.Current_Level==9)
		{
			SM.GetComponent<Scrollbar>().value = .35f;

		}
		else if(DDOL.Inst.Current_Level==10)
		{
			SM.GetComponent<Scrollbar>().value = .5f;

		}
		else if(DDOL.Inst.Current_Level==11)
		{
			SM.GetComponent<Scrollbar>().value = .53f;

		}
		else if(DDOL.Inst.Current_Level==12)
		{
			SM.GetComponent<Scrollbar>().value = .53f;

		}
		else if(DDOL.Inst.Current_Level==13)
		{
			SM.GetComponent<Scrollbar>().value = .63f;

		}
		else if(DDOL.Inst.Current_Level==14)
		{
			SM.GetComponent<Scrollbar>().value = .69f;

		}
		else if(DDOL.Inst.Current_Level==15)
		{
			SM.GetComponent<Scrollbar>().value = .77f;

		}
		else if(DDOL.Inst.Current_Level==16)
		{
			SM.GetComponent<Scrollbar>().value = .77f;

		}
		else if(DDOL.Inst.Current_Level==17)
		{
			SM.GetComponent<Scrollbar>().value = .89f;

		}
		else if(DDOL.Inst.Current_Level==18)
		{
			SM.GetComponent<Scrollbar>().value = .89f;

		}
		else if(DDOL.Inst.Current_Level==19)
		{
			SM.GetComponent<Scrollbar>().value = .96f;

		}
		else if(DDOL.Inst.Current_Level==20)
		{
			// 1 is the far end of the scrollbar's 0 to 1 range.
			SM.GetComponent<Scrollbar>().value = 1f;

		}
		else if(DDOL.Inst.Current_Level==21)
		{
			SM.GetComponent<Scrollbar>().value = 1f;

		}


	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
