/*
 * Base health and shield, both reset to 500 on Awake; damage hits the shield while it is above
 * zero, else health.
 */
using UnityEngine;

public class Base : MonoBehaviour
{
    public static float BaseHP;
    public static float baseShield;

    void Awake()
    {
        BaseHP = 500f;
        baseShield = 500f;
    }

    public void TakeDamageBase(float damageAmount)
    {
        if (baseShield > 0)
        {
            baseShield -= damageAmount;
        }
        else
        {
            BaseHP -= damageAmount;
        }
    }
}
