// Working replacement for the bullet-hell shot controller, written from its callers: StartShotRoutine
// starts a routine that fires its shot template from its object every interval; StopShotRoutine
// stops it.
using System.Collections;
using UnityEngine;

public class UbhShotCtrl : MonoBehaviour
{
    public GameObject shot;
    public float interval = 0.2f;
    Coroutine routine;

    public void StartShotRoutine()
    {
        if (routine == null || routine.done) routine = StartCoroutine(Shoot());
    }

    public void StopShotRoutine()
    {
        StopCoroutine(routine);
        routine = null;
    }

    IEnumerator Shoot()
    {
        while (true)
        {
            Instantiate(shot, transform.position, transform.rotation);
            yield return new WaitForSeconds(interval);
        }
    }
}
