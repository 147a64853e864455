/*
 * Lets the player choose which of four turret blueprints BuildManager will build, either by
 * keyboard shortcut or by calling the public Select methods. Each Select method passes its
 * blueprint to BuildManager and sets the four flags so that only the chosen one is true. Update
 * then copies those flags onto the four highlight objects every frame. Start caches
 * BuildManager.instance and userData.Instance, and when user data exists it shows or hides every
 * object tagged shortcutBox.
 */
using UnityEngine;

public class Shop : MonoBehaviour {

    public static userData UserData;
    public TurretBlueprint SlowTurret;
    public TurretBlueprint LaserTurret;
    public TurretBlueprint DamageTurret;
    public TurretBlueprint AATurretPrefab;

    BuildManager buildManager;

    public GameObject SlowTurretLight;
    public GameObject LaserTurretLight;
    public GameObject DamageTurretLight;
    public GameObject AATurretPrefabLight;

    bool isAAActivated = false;
    bool isTeslaActivated = false;
    bool isGrinderActivated = false;
    bool isWallActivated = false;

    /// <summary>
    /// Shortcut keys are public strings so they can be rebound in the Inspector; each must be a key
    /// name that Input.GetKeyDown accepts.
    /// </summary>
    public string shortcutAA = "A";
    public string shortcutTESLA = "S";
    public string shortcutGRINDER = "D";
    public string shortcutWALL = "W";

    
    void Start()
    {
        buildManager = BuildManager.instance;
        UserData = userData.Instance;

        //---si atajos estan off.
        
        if (UserData != null)
        {
            // A shortcutsOn value of 2 turns the shortcut boxes on; any other value turns them
            // off.
            if (userData.shortcutsOn == 2)
            {
                GameObject[] shortcuts = GameObject.FindGameObjectsWithTag("shortcutBox");
                for (int i = 0; i < shortcuts.Length; i++)
                {
                    shortcuts[i].SetActive(true);
                }
            }
            else
            {
                GameObject[] shortcuts = GameObject.FindGameObjectsWithTag("shortcutBox");
                for (int i = 0; i < shortcuts.Length; i++)
                {
                    shortcuts[i].SetActive(false);
                }
            }
        }
    }

    // ------- Keyboard Input ----
    void Update()
    {
        // Key strings are lowercased because Input.GetKeyDown takes lowercase key names, so the
        // default "A" is checked as "a". The four checks run in this order, so if several keys go
        // down in the same frame the last selection wins, and the wall turret is checked last.
        if (Input.GetKeyDown(shortcutAA.ToLower()))
        {
            SelectAATurret();
        }

        if (Input.GetKeyDown(shortcutTESLA.ToLower()))
        {
            SelectLaserTurret();
        }

        if (Input.GetKeyDown(shortcutGRINDER.ToLower()))
        {
            SelectDamageTurret();
        }
        if (Input.GetKeyDown(shortcutWALL.ToLower()))
        {
            SelectSlowTurret();
        }

        //----- Light on-off -----

        if (isAAActivated == true)
        {
            // Each light is set on or off every frame, which keeps the lights in step with the
            // flags even when a UI button, not a key, made the selection.
            AATurretPrefabLight.SetActive(true);
        }
        else
        {
            AATurretPrefabLight.SetActive(false);
        }

        if (isTeslaActivated == true)
        {
            LaserTurretLight.SetActive(true);
        }
        else
        {
            LaserTurretLight.SetActive(false);
        }

        if (isGrinderActivated == true)
        {
            DamageTurretLight.SetActive(true);
        }
        else
        {
            DamageTurretLight.SetActive(false);
        }

        if (isWallActivated == true)
        {
            SlowTurretLight.SetActive(true);
        }
        else
        {
            SlowTurretLight.SetActive(false);
        }

    }
    public void SelectSlowTurret()
    {
        buildManager.SelectTurretToBuild(SlowTurret);

        isAAActivated = false;
        isTeslaActivated = false;
        isGrinderActivated = false;
        isWallActivated = true;
    }

    public void SelectLaserTurret()
    {
        buildManager.SelectTurretToBuild(LaserTurret);

        isAAActivated = false;
        isTeslaActivated = true;
        isGrinderActivated = false;
        isWallActivated = false;
    }

    public void SelectDamageTurret()
    {
        buildManager.SelectTurretToBuild(DamageTurret);
 
        isAAActivated = false;
        isTeslaActivated = false;
        isGrinderActivated = true;
        isWallActivated = false;
    }

    public void SelectAATurret()
    {
        buildManager.SelectTurretToBuild(AATurretPrefab);

        isAAActivated = true;
        isTeslaActivated = false;
        isGrinderActivated = false;
        isWallActivated = false;
    }
}
