using UnityEngine;
using UnityEngine.UI;

// Counts frames per second and draws the value on screen.

public class FPS : MonoBehaviour
{
    private float timeA;//Temp value to storage time
    public int fps;//Current fps of game
    public int lastFPS;//Fixed value to deliver fps of game

    public GUIStyle textStyle;//Style of message

    void Start()
    {
        timeA = Time.timeSinceLevelLoad;
        // Keeps the counter alive across scene loads.
        DontDestroyOnLoad(this);//Mantein the game object

    }

    void Update()
    {
        if (Time.timeSinceLevelLoad - timeA <= 1)
        {
            fps++; //if its less than a second keep counting frames
        }
        else
        {
            // The frame that crosses the one-second mark is counted here instead of in fps++,
            // hence the +1.
            lastFPS = fps + 1; // if its more than a second show de fps
            timeA = Time.timeSinceLevelLoad;
            fps = 0; // Reset current fps value
        }
    }


    void OnGUI()
    {
        GUI.Label(new Rect(450, 5, 30, 30), " " + lastFPS, textStyle); //Print the message at the top of the screen
    }



}
