/*
 * Switches the main camera to orthographic and moves its orthographic size between Zoom1 and Zoom2
 * over duration seconds. DoZoomOUT and DoNormalZoom pick the direction, restart the interpolation
 * and set the GameMaster's isDeployOn flag, which is found through the object tagged "GM" in
 * Start.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour
{
    public float Zoom1;
    public float Zoom2;
    public float ypos1;
    public float ypos2;
    public float duration = 1.0f;
    private float elapsed = 0.0f;
    private bool transition = false;
    GameMaster gm;

    #region ZoomOutCalling
    // Use this for initialization
    void Start()
    {
        Camera.main.orthographic = true;

        gm = GameObject.FindGameObjectWithTag("GM").GetComponent<GameMaster>();

    }

    // Update is called once per frame
    public void Update()
    {
        if (transition)
        {
            // elapsed grows by deltaTime/duration, so it reaches 1 after duration seconds; with
            // duration 1 and 0.02-second frames, that is 50 frames. Mathf.Lerp clamps t, so the
            // size then stays at its target.
            elapsed += Time.deltaTime / duration;
            Camera.main.orthographicSize = Mathf.Lerp(Zoom1, Zoom2, elapsed);
        }
        else
        { elapsed += Time.deltaTime / duration;
            // Both branches start from a fixed endpoint, not from the current size, so a switch
            // halfway through a zoom begins again at Zoom2 or Zoom1.
            Camera.main.orthographicSize = Mathf.Lerp(Zoom2, Zoom1, elapsed);
        }
    }

    public void DoZoomOUT()
    {
        transition = true;
        // Resetting elapsed restarts the interpolation; without it, elapsed is already past 1 and
        // the size would snap straight to the target.
        elapsed = 0.0f;

        gm.isDeployOn = true;
    }

    public void DoNormalZoom()
    {
        transition = false;
        elapsed = 0.0f;

        gm.isDeployOn = false;
    }
    #endregion
}
