/*
 * Wraps a scrolling background: once its x passes left of minus its collider width, the object
 * moves right by that width.
 */
using UnityEngine;

public class BgRepetingmap : MonoBehaviour
{
    private BoxCollider2D bg;
    private float HorizontalLeanth;
    void Awake()
    {
        bg = GetComponent<BoxCollider2D>();
        HorizontalLeanth = bg.size.x;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.x < -HorizontalLeanth)
        {
            Debug.Log("Bggbgbg");
            Repetingbg();
        }

    }
    public void Repetingbg()
    {
        Debug.Log("Bggbgbg");
        // Shifting by one width, instead of setting a fixed position, keeps any overshoot past the
        // threshold.
        Vector2 offset = new Vector2(HorizontalLeanth * 1, 0);
        transform.position = (Vector2)transform.position + offset;
    }
}
