/*
 * Serializable wrapper for the mech stat list that MechsUpgrades loads from and writes to JSON;
 * Listar logs each entry.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ListMechStats 
{
    public List<MechStats> ListaMechsStats;

    public void Listar()
    {

        foreach (MechStats stat in ListaMechsStats)
        {
            Debug.Log(stat);
        }
    }

}
