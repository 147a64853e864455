/*
 * Keeps the latest awakened instance shared and stores whichever turret blueprint was last
 * selected.
 */
using UnityEngine;

public class BuildManager : MonoBehaviour
{
    public static BuildManager instance;

    public TurretBlueprint turretToBuild;

    void Awake()
    {
        instance = this;
    }

    public void SelectTurretToBuild(TurretBlueprint turret)
    {
        turretToBuild = turret;
    }
}
