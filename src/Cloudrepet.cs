/*
 * Loops a cloud. After startWait it moves to target in local space over time seconds. One second
 * after that it snaps back to Initial and the cycle starts again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cloudrepet : MonoBehaviour
{
    public Vector3 Initial;
    public Vector3 target;
    public float time;
    public float startWait;
    internal IEnumerator Cloud_Animation()
    {
        yield return new WaitForSeconds(startWait);
        iTween.MoveTo(gameObject, iTween.Hash("position", target, "time", time, "islocal", true, "easetype", "linear"));
        yield return new WaitForSeconds(time + 1f);
        transform.localPosition = Initial;
        yield return new WaitForSeconds(0.1f);
        // Each pass starts a fresh coroutine, so startWait is waited again on every loop.
        StartCoroutine(Cloud_Animation());
    }
    void Start()
    {
        StartCoroutine(Cloud_Animation());

    }

    // Update is called once per frame
    void Update()
    {

    }
}
