/*
 * Moves a camera object between a fixed home position and a point above the boss. The mode is
 * picked by the E and Q keys or by public button methods, and a Lerp runs each frame toward the
 * chosen target.
 */
using UnityEngine;

public class moveCameraButton : MonoBehaviour {
    public GameObject ObjectCamera;
    public GameObject TargetPosition;
    public int speed = 2;
    public Transform KaijuPosition;
    public Vector3 DefaultPos;
    /// <summary>
    /// The two flags are always set together by the button methods, so only one mode runs, and the
    /// camera starts in home mode.
    /// </summary>
    bool MoveToHQ = true;
    bool MoveToBoss;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            UserClickedCameraKaijuButton();
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            UserClickedCameraResetButton();
        }
        if (MoveToHQ)
        {
            // Each frame covers a fraction speed × deltaTime of the gap from this object's
            // position. With speed 2 at 60 fps, that is about 0.033.
            ObjectCamera.transform.position = Vector3.Lerp(transform.position, DefaultPos, speed * Time.deltaTime);
        }
        if (MoveToBoss) // Move Lerp to Boss
        {
            // The target object is moved each frame to 30 units above the boss, at a fixed z of
            // -185.2, so the camera follows the boss as it moves.
            TargetPosition.transform.position = new Vector3(KaijuPosition.position.x, KaijuPosition.position.y + 30f, -185.2f);
            ObjectCamera.transform.position = Vector3.Lerp(transform.position, TargetPosition.transform.position, speed * Time.deltaTime);
        }
    }
    public void UserClickedCameraResetButton()
    {
        MoveToBoss = false;
        MoveToHQ = true;
        Debug.Log("User Click Camera Reset");
    }
    public void UserClickedCameraKaijuButton()
    {
        MoveToBoss = true;
        MoveToHQ = false;
                Debug.Log("User Click Camera Boss");
    }
}
