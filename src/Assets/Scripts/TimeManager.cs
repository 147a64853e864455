/*
 * Sets the global game speed and drives camera effects. It listens to the GameMaster deploy-menu
 * event: while the menu is open, Time.timeScale is slowDownFactor, and when it closes, it is
 * normalFactor. Public calls jitter the camera for a set time and step an orthographic zoom.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    [Header("Camera Variables")]
    public Camera mainCam;
    public float shakeAmount;
    public float zoomSpeed;

    private GameMaster gm;

    [Header("Time Variables")]
    public float slowDownFactor = 0.05f;
    /// <summary>
    /// Values above 1 speed the game up. The default 3 runs play three times faster than real time
    /// once the deploy menu closes.
    /// </summary>
    public float normalFactor = 3f;
    public float slowDownLength = 1f;
    public float zoomOutAmount = 6f;
    public float zoomNormalAmount = 5f;
    private float speed = 5f;

    void Start()
    {
        gm = GameObject.FindGameObjectWithTag("GM").GetComponent<GameMaster>();
        GameMaster.gm.onToggleDeployMenu += onDeployMenuToogle;
    }

    public void DoSlowMotion()
    {
        Time.timeScale = slowDownFactor;
    }
    public void DoNormalMotion()
    {
        Time.timeScale = normalFactor;
    }

    void onDeployMenuToogle(bool active)
    {
        if (active)
            DoSlowMotion();
        else
            offDeployMenuToogle(active);
    }
    void offDeployMenuToogle(bool inactive)
    {
        DoNormalMotion();
    }

    void Awake()
    {
        if (mainCam == null)
        {
            mainCam = Camera.main;
        }
    }

    public void Shake(float amt, float length)
    {
        shakeAmount = amt;
        // Invoke uses scaled time, so under slow motion (timeScale 0.05) a length of 1 lasts about
        // 20 real seconds.
        InvokeRepeating("DoShake", 0, 0.01f);
        Invoke("StopShake", length);
    }

    void DoShake()
    {
        if (shakeAmount > 0)
        {
            Vector3 campPos = mainCam.transform.position;

            // Each offset lies in [-shakeAmount, shakeAmount] and is added to the current
            // position, so offsets build up until StopShake.
            float xAmount = Random.value * shakeAmount * 2 - shakeAmount;
            float yAmount = Random.value * shakeAmount * 2 - shakeAmount;

            campPos.x += xAmount;
            campPos.y += yAmount;

            mainCam.transform.position = campPos;
        }
    }

    void StopShake()
    {
        CancelInvoke("DoShake");
        // The camera returns to its parent-local origin, so it must rest at local zero to end
        // where it started.
        mainCam.transform.localPosition = Vector3.zero;
    }

    public void DoZoomOut()
    {
        if (zoomSpeed < 1)
        {
            // With deltaTime 0.02 and speed 5, t grows by 0.1 per call, so about ten calls move
            // the size from zoomOutAmount to zoomNormalAmount. zoomSpeed is not reset here.
            zoomSpeed += (Time.deltaTime * speed);
            GetComponent<Camera>().orthographicSize = Mathf.Lerp(zoomOutAmount, zoomNormalAmount, zoomSpeed);
        }
    }
}
