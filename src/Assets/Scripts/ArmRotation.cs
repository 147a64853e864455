/*
 * Each frame, rotates this object about Z toward the mouse cursor in world space, plus
 * rotationOffset degrees; with the default of 90, a cursor straight to the right gives an angle of
 * 90.
 */
using UnityEngine;

public class ArmRotation : MonoBehaviour
{

    public int rotationOffset = 90;

    // Update is called once per frame
    void Update()
    {

        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        difference.Normalize();

        float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0f, 0f, rotZ + rotationOffset);

    }

}
