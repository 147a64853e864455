using UnityEngine;

public class PlayerStats : MonoBehaviour {

    public float StartMoney = 500; // This is editable from inspector (like only lives start at 10)

    // Static: any other script can acess it directly
    public static float Money;
    /// <summary>
    /// Static and not reset in Start, so Stars keeps its value across scene reloads.
    /// </summary>
    public static float Stars = 10;

    [HideInInspector] // To pevent appear in inspector
    public static int Rounds;

	// Use this for initialization
	void Start () {
        Money = StartMoney;
        Rounds = 0;
	}
}
