/*
 * Declares an empty MonoBehaviour, so attaching it adds no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveMoneyTech : MonoBehaviour
{
}
