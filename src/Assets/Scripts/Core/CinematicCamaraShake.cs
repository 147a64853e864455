/*
 * Shakes the assigned camera, or Camera.main if none is assigned, for as long as the public
 * doShake flag is true. The shake itself works like CameraShake: DoShake repeats every 0.01
 * seconds adding a random offset in [-amt, amt], and StopShake cancels it and sets the camera's
 * local position to zero.
 */
using UnityEngine;

public class CinematicCamaraShake : MonoBehaviour
{
    public Camera mainCam;

    public float shakeAmount = 0;

    public bool doShake;

    void Awake()
    {
        if (mainCam == null)
        {
            mainCam = Camera.main;
        }

    }

    void Update()
    {
        if (doShake)
        {
            // While doShake stays true, every frame schedules another repeating DoShake and
            // another StopShake 0.2 seconds later; shaking continues until the flag is cleared and
            // the last StopShake fires.
            Shake(.1f, .2f);
        }
    }


    public void Shake(float amt, float length)
    {
        shakeAmount = amt;
        InvokeRepeating("DoShake", 0, .01f);
        Invoke("StopShake", length);
    }


    void DoShake()
    {
        if (shakeAmount > 0)
        {
            Vector3 camPos = mainCam.transform.position;

            // With amt 0.1, Random.value 0.75 gives 0.15 - 0.1 = 0.05 on this axis.
            float offsetX = Random.value * shakeAmount * 2f - shakeAmount;
            float offsetY = Random.value * shakeAmount * 2 - shakeAmount;
            camPos.x += offsetX;
            camPos.y += offsetY;

            mainCam.transform.position = camPos;
        }
    }

    void StopShake()
    {
        CancelInvoke("DoShake");
        mainCam.transform.localPosition = Vector3.zero;
    }
}
