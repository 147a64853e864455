/*
 * A component holding two public bool flags and no logic.
 */
using UnityEngine;

public class CinematicManager : MonoBehaviour
{
    public bool Cutscene1Trigger;
    public bool Cutscene1Go1;
}
