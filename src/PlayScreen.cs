/*
 * Exposes itself statically from Awake so other code can set the mission text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayScreen : MonoBehaviour {

	public static PlayScreen Inst;

	public Text Mission;

	void Awake () {
		Inst = this;
	}

	internal void SetText(string s)
	{
		Mission.text = s;
	}
}
