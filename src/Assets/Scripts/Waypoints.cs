/*
 * Collects this object's children, in hierarchy order, into a static array during Awake. Other
 * scripts can then read the path from Start on.
 */
using UnityEngine;

public class Waypoints : MonoBehaviour {

    public static Transform[] points;

    void Awake ()
    {
        points = new Transform[transform.childCount];
        for(int i = 0; i < points.Length; i++)
        {
            points[i] = transform.GetChild(i);
        }

    }
}
