/*
 * Keeps this object under the mouse cursor, placing it distance units in front of the main camera
 * on enable and every frame.
 */
using UnityEngine;

public class LockFollowMouse : MonoBehaviour
{
    public float distance = 10;

    void OnEnable()
    {
        lockOnTarget();
    }

    // Update is called once per frame
    void Update()
    {
        lockOnTarget();
    }

    void lockOnTarget()
    {
        Vector3 mousePos = Input.mousePosition;
        mousePos.z = distance;
        transform.position = Camera.main.ScreenToWorldPoint(mousePos);
    }
}
