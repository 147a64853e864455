/*
 * Keeps the userData instance in a static field in Start, so ResetOdinStats can pass the reset on
 * to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class resetOdinStats : MonoBehaviour {


    public static userData userData;
    // Use this for initialization
    void Start () 
    {
        userData = userData.Instance;
        if (userData)
        {
            Debug.Log("tengo user data odin!");
        }
	}

    public void ResetOdinStats()
    {
        userData.ResetOdinStats();
    }

}
