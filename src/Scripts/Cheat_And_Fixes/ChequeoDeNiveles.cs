/*
 * Mirrors saved progress from the LevelManager singleton onto a mission-select screen. It sets
 * which mission and special-ops buttons can be pressed, which mission and survival objects are
 * visible, which star and insignia objects are lit, and what the two wave-count labels say. Combo
 * is the single refresh path. It runs from OnEnable, once directly in Start, and then every half
 * second through InvokeRepeating, so changes LevelManager makes elsewhere show up without any
 * event. CampaingLevelLock must run first in each pass because it reloads the shared static
 * manager reference that the later steps read without a null check.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every inspector reference below is used on every refresh with no null check. One unassigned
/// field throws inside that pass and skips whatever steps of Combo come after it.
/// </summary>
public class ChequeoDeNiveles : MonoBehaviour
{
    /// <summary>
    /// Static, so all instances of this component share one reference. It is reassigned from
    /// LevelManager.Instance at the start of every CampaingLevelLock call, not only in Start.
    /// </summary>
    public static LevelManager levelManager;

    private string filePath;
    private string jsonString;

    /// <summary>
    /// When false, CampaingLevelLock still makes unlocked mission buttons interactable but leaves
    /// every mission object hidden. When true, each unlocked mission's object is shown as well. The
    /// survival objects ignore this flag.
    /// </summary>
    public bool unlockMissions;

    [Header("Empisode 1 Campaing Progress")]
    public int Episode1CurrentMission;

    [Header("E1 - BUTTONS")]

    [Header("Episode 1 - Buttons Campaing")]
    public Button E1M1Button;
    public Button E1M2Button;
    public Button E1M3Button;
    public Button E1M4Button;
    public Button E1M5Button;
    public Button E1M6Button;
    public Button E1M7Button;
    public Button E1M8Button;
    public Button E1M9Button;
    public Button E1M10Button;

    [Header("Episode 1 - GO Campaing")]
    public GameObject E1M1ButtonGO;
    public GameObject E1M2ButtonGO;
    public GameObject E1M3ButtonGO;
    public GameObject E1M4ButtonGO;
    public GameObject E1M5ButtonGO;
    public GameObject E1M6ButtonGO;
    public GameObject E1M7ButtonGO;
    public GameObject E1M8ButtonGO;
    public GameObject E1M9ButtonGO;
    public GameObject E1M10ButtonGO;

    /// <summary>
    /// Survival entry objects, shown purely by progress thresholds in CampaingLevelLock and hidden
    /// again at the start of every pass.
    /// </summary>
    public GameObject E1S1ButtonGO;
    public GameObject E1S2ButtonGO;

    [Header("Episode 1 - Buttons Survival")]
    public Button E1S1Button;
    /// <summary>
    /// Each label's text is replaced on every refresh by ShowSurvivalWaves.
    /// </summary>
    public Text SurvivalScore1;

    public Button E1S2Button;
    public Text SurvivalScore2;

    [Header("Episode 1 - Buttons SPECIAL OPS")]
    public Button E1M1HordeButton;
    public Button E1M1TitanButton;
    public Button E1M2HordeButton;
    public Button E1M2TitanButton;
    public Button E1M3HordeButton;
    public Button E1M3TitanButton;
    public Button E1M4HordeButton;
    public Button E1M4TitanButton;
    public Button E1M5HordeButton;
    public Button E1M5TitanButton;
    public Button E1M6HordeButton;
    public Button E1M6TitanButton;
    public Button E1M7HordeButton;
    public Button E1M7TitanButton;
    public Button E1M8HordeButton;
    public Button E1M8TitanButton;
    public Button E1M9HordeButton;
    public Button E1M9TitanButton;
    public Button E1M10HordeButton;
    public Button E1M10TitanButton;

    [Header("Episode 1 M1 - Stars")]
    public GameObject E1M1Star1;
    public GameObject E1M1Star2;
    public GameObject E1M1Star3;

    [Header("Episode 1 M2 - Stars")]
    public GameObject E1M2Star1;
    public GameObject E1M2Star2;
    public GameObject E1M2Star3;

    [Header("Episode 1 M3 - Stars")]
    public GameObject E1M3Star1;
    public GameObject E1M3Star2;
    public GameObject E1M3Star3;

    [Header("Episode 1 M4 - Stars")]
    public GameObject E1M4Star1;
    public GameObject E1M4Star2;
    public GameObject E1M4Star3;

    [Header("Episode 1 M5 - Stars")]
    public GameObject E1M5Star1;
    public GameObject E1M5Star2;
    public GameObject E1M5Star3;

    [Header("Episode 1 M6 - Stars")]
    public GameObject E1M6Star1;
    public GameObject E1M6Star2;
    public GameObject E1M6Star3;

    [Header("Episode 1 M7 - Stars")]
    public GameObject E1M7Star1;
    public GameObject E1M7Star2;
    public GameObject E1M7Star3;

    [Header("Episode 1 M8 - Stars")]
    public GameObject E1M8Star1;
    public GameObject E1M8Star2;
    public GameObject E1M8Star3;

    [Header("Episode 1 M9 - Stars")]
    public GameObject E1M9Star1;
    public GameObject E1M9Star2;
    public GameObject E1M9Star3;

    [Header("Episode 1 M10 - Stars")]
    public GameObject E1M10Star1;
    public GameObject E1M10Star2;
    public GameObject E1M10Star3;

    [Header("Episode 1 SPECIAL OPS - INSIGNIAS")]
    public GameObject E1M1Horde;
    public GameObject E1M1Titan;

    [Header("Episode 2 SPECIAL OPS - INSIGNIAS")]
    public GameObject E1M2Horde;
    public GameObject E1M2Titan;

    [Header("Episode 3 SPECIAL OPS - INSIGNIAS")]
    public GameObject E1M3Horde;
    public GameObject E1M3Titan;

    [Header("Episode 4 SPECIAL OPS - INSIGNIAS")]
    public GameObject E1M4Horde;
    public GameObject E1M4Titan;

    [Header("Episode 5 SPECIAL OPS - INSIGNIAS")]
    public GameObject E1M5Horde;
    public GameObject E1M5Titan;

    [Header("Episode 6 SPECIAL OPS - INSIGNIAS")]
    public GameObject E1M6Horde;
    public GameObject E1M6Titan;

    [Header("Episode 7 SPECIAL OPS - INSIGNIAS")]
    public GameObject E1M7Horde;
    public GameObject E1M7Titan;

    [Header("Episode 8 SPECIAL OPS - INSIGNIAS")]
    public GameObject E1M8Horde;
    public GameObject E1M8Titan;

    [Header("Episode 9 SPECIAL OPS - INSIGNIAS")]
    public GameObject E1M9Horde;
    public GameObject E1M9Titan;

    [Header("Episode 10 SPECIAL OPS - INSIGNIAS")]
    public GameObject E1M10Horde;
    public GameObject E1M10Titan;


    void Start()
    {
        // Runs after OnEnable on the first activation, so by this point the reference may already
        // have been set by the refresh OnEnable triggered.
        levelManager = LevelManager.Instance;

        // A missing manager is only logged. Execution still continues into Combo, which reads the
        // manager's fields without any further check.
        if (levelManager == null)
        {
            Debug.Log("Error: Level Manager");
        }

        // The direct call makes the screen correct immediately. The zero-delay InvokeRepeating
        // schedules the same method again shortly afterwards and then every 0.5 seconds.
        Combo();
        // The method is looked up by its string name. Renaming Combo without updating this string
        // breaks the periodic refresh, though the direct calls would still compile.
        InvokeRepeating("Combo", 0.0f, 0.5f);

    }

    /// <summary>
    /// CampaingLevelLock goes first because it refreshes the static levelManager. The star,
    /// insignia, mode-lock and wave steps all read that reference and do not depend on each other's
    /// order.
    /// </summary>
    void Combo()
    {
        CampaingLevelLock();

        // SHOW STARS
        ShowCampaing1Stars();
        // SHOW INSIGNIAS
        ShowChalllengeInsignias();
        // LOCK - UNCLOCK CHALLENGE
        LockUnlockModes();
        //SHOW SURVIVAL WAVES
        ShowSurvivalWaves();

    }

    /// <summary>
    /// Runs each time the object becomes active, including before Start on the first activation.
    /// This works without Start because CampaingLevelLock fetches LevelManager.Instance itself.
    /// </summary>
    void OnEnable()
    {
        Combo();
    }

    public void CampaingLevelLock()
    {
        // Re-fetching here lets each refresh, including the one from OnEnable, work even if Start
        // has not run yet.
        levelManager = LevelManager.Instance;

        // HIDE LOCKED MISSIONS
        E1M1ButtonGO.SetActive(false);
        E1M2ButtonGO.SetActive(false);
        E1M3ButtonGO.SetActive(false);
        E1M4ButtonGO.SetActive(false);
        E1M5ButtonGO.SetActive(false);
        E1M6ButtonGO.SetActive(false);
        E1M7ButtonGO.SetActive(false);
        E1M8ButtonGO.SetActive(false);
        E1M9ButtonGO.SetActive(false);
        E1M10ButtonGO.SetActive(false);

        E1S1ButtonGO.SetActive(false);
        E1S2ButtonGO.SetActive(false);

        // Runs before the assignment two lines down, so it prints the value from the previous pass
        // or the inspector, not the one about to be loaded.
        Debug.Log("CDN: Episode1CurrentMission " + Episode1CurrentMission);

        Episode1CurrentMission = levelManager.Episode1CurrentMission;

        // Each threshold is the button's zero-based index. For example, progress 3 makes M1
        // through M4 interactable, and a negative value unlocks none. This ladder only ever sets
        // interactable to true, so a button already interactable is never locked again here.
        if (levelManager.Episode1CurrentMission >= 0)
        {
            E1M1Button.interactable = true;

        }

        if (levelManager.Episode1CurrentMission >= 1)
        {
            E1M2Button.interactable = true;

        }

        if (levelManager.Episode1CurrentMission >= 2)
        {
            E1M3Button.interactable = true;

        }

        if (levelManager.Episode1CurrentMission >= 3)
        {
            E1M4Button.interactable = true;

        }

        if (levelManager.Episode1CurrentMission >= 4)
        {
            E1M5Button.interactable = true;

        }

        if (levelManager.Episode1CurrentMission >= 5)
        {
            E1M6Button.interactable = true;

        }

        if (levelManager.Episode1CurrentMission >= 6)
        {
            E1M7Button.interactable = true;

        }

        if (levelManager.Episode1CurrentMission >= 7)
        {
            E1M8Button.interactable = true;

        }

        if (levelManager.Episode1CurrentMission >= 8)
        {
            E1M9Button.interactable = true;

        }

        if (levelManager.Episode1CurrentMission >= 9)
        {
            E1M10Button.interactable = true;

        }

        // SURVIVALS

        if (levelManager.Episode1CurrentMission >= 6)
        {
            // Survival 1 appears at progress 6, the same point where M7 unlocks. Survival 2 needs
            // 10, one past M10's threshold of 9. For example, progress 6 gives M1 to M7
            // interactable, S1 shown and S2 still hidden.
            E1S1ButtonGO.SetActive(true);
            E1S1Button.interactable = true;

        }

        if (levelManager.Episode1CurrentMission >= 10)
        {
            E1S2ButtonGO.SetActive(true);
            E1S2Button.interactable = true;

        }


        // Uses the same thresholds as the interactable ladder above. With the flag off, all ten
        // mission objects stay hidden after the reset at the top of this method.
        if (unlockMissions == true)
        {

            if (levelManager.Episode1CurrentMission >= 0)
            {
                E1M1ButtonGO.SetActive(true);

            }

            if (levelManager.Episode1CurrentMission >= 1)
            {
                E1M2ButtonGO.SetActive(true);

            }

            if (levelManager.Episode1CurrentMission >= 2)
            {
                E1M3ButtonGO.SetActive(true);

            }

            if (levelManager.Episode1CurrentMission >= 3)
            {
                E1M4ButtonGO.SetActive(true);

            }

            if (levelManager.Episode1CurrentMission >= 4)
            {
                E1M5ButtonGO.SetActive(true);

            }

            if (levelManager.Episode1CurrentMission >= 5)
            {
                E1M6ButtonGO.SetActive(true);

            }

            if (levelManager.Episode1CurrentMission >= 6)
            {
                E1M7ButtonGO.SetActive(true);

            }

            if (levelManager.Episode1CurrentMission >= 7)
            {
                E1M8ButtonGO.SetActive(true);

            }

            if (levelManager.Episode1CurrentMission >= 8)
            {
                E1M9ButtonGO.SetActive(true);

            }

            if (levelManager.Episode1CurrentMission >= 9)
            {
                E1M10ButtonGO.SetActive(true);

            }
        }


    }

    /// <summary>
    /// For each mission the three checks are cumulative, and only the highest satisfied one
    /// matters. For example, a count of 2 activates Star1 and Star2 and leaves Star3 untouched, and
    /// any count above 3 lights all three. A count of 0 or below changes nothing, and a count that
    /// drops does not hide stars lit on an earlier pass.
    /// </summary>
    public void ShowCampaing1Stars()
    {
        // MISION 1 STARS
        if (levelManager.E1M1LevelStars >= 1)
        {
            E1M1Star1.SetActive(true);
        }

        if (levelManager.E1M1LevelStars >= 2)
        {
            E1M1Star1.SetActive(true);
            E1M1Star2.SetActive(true);
        }

        // This block re-activates Star1 and Star2 before Star3, so it works even if the lower
        // blocks were removed.
        if (levelManager.E1M1LevelStars >= 3)
        {
            E1M1Star1.SetActive(true);
            E1M1Star2.SetActive(true);
            E1M1Star3.SetActive(true);
        }

        // MISSION 2 Stars

        if (levelManager.E1M2LevelStars >= 1)
        {
            E1M2Star1.SetActive(true);
        }

        if (levelManager.E1M2LevelStars >= 2)
        {
            E1M2Star1.SetActive(true);
            E1M2Star2.SetActive(true);
        }

        if (levelManager.E1M2LevelStars >= 3)
        {
            E1M2Star1.SetActive(true);
            E1M2Star2.SetActive(true);
            E1M2Star3.SetActive(true);
        }

        // MISION 3 STARS
        if (levelManager.E1M3LevelStars >= 1)
        {
            E1M3Star1.SetActive(true);
        }

        if (levelManager.E1M3LevelStars >= 2)
        {
            E1M3Star1.SetActive(true);
            E1M3Star2.SetActive(true);
        }

        if (levelManager.E1M3LevelStars >= 3)
        {
            E1M3Star1.SetActive(true);
            E1M3Star2.SetActive(true);
            E1M3Star3.SetActive(true);
        }

        // MISSION 4 Stars

        if (levelManager.E1M4LevelStars >= 1)
        {
            E1M4Star1.SetActive(true);
        }

        if (levelManager.E1M4LevelStars >= 2)
        {
            E1M4Star1.SetActive(true);
            E1M4Star2.SetActive(true);
        }

        if (levelManager.E1M4LevelStars >= 3)
        {
            E1M4Star1.SetActive(true);
            E1M4Star2.SetActive(true);
            E1M4Star3.SetActive(true);
        }

        // MISION 5 STARS
        if (levelManager.E1M5LevelStars >= 1)
        {
            E1M5Star1.SetActive(true);
        }

        if (levelManager.E1M5LevelStars >= 2)
        {
            E1M5Star1.SetActive(true);
            E1M5Star2.SetActive(true);
        }

        if (levelManager.E1M5LevelStars >= 3)
        {
            E1M5Star1.SetActive(true);
            E1M5Star2.SetActive(true);
            E1M5Star3.SetActive(true);
        }

        // MISSION 6 Stars

        if (levelManager.E1M6LevelStars >= 1)
        {
            E1M6Star1.SetActive(true);
        }

        if (levelManager.E1M6LevelStars >= 2)
        {
            E1M6Star1.SetActive(true);
            E1M6Star2.SetActive(true);
        }

        if (levelManager.E1M6LevelStars >= 3)
        {
            E1M6Star1.SetActive(true);
            E1M6Star2.SetActive(true);
            E1M6Star3.SetActive(true);
        }

        // MISION 7 STARS
        if (levelManager.E1M7LevelStars >= 1)
        {
            E1M7Star1.SetActive(true);
        }

        if (levelManager.E1M7LevelStars >= 2)
        {
            E1M7Star1.SetActive(true);
            E1M7Star2.SetActive(true);
        }

        if (levelManager.E1M7LevelStars >= 3)
        {
            E1M7Star1.SetActive(true);
            E1M7Star2.SetActive(true);
            E1M7Star3.SetActive(true);
        }

        // MISSION 8 Stars

        if (levelManager.E1M8LevelStars >= 1)
        {
            E1M8Star1.SetActive(true);
        }

        if (levelManager.E1M8LevelStars >= 2)
        {
            E1M8Star1.SetActive(true);
            E1M8Star2.SetActive(true);
        }

        if (levelManager.E1M8LevelStars >= 3)
        {
            E1M8Star1.SetActive(true);
            E1M8Star2.SetActive(true);
            E1M8Star3.SetActive(true);
        }

        // MISION 9 STARS
        if (levelManager.E1M9LevelStars >= 1)
        {
            E1M9Star1.SetActive(true);
        }

        if (levelManager.E1M9LevelStars >= 2)
        {
            E1M9Star1.SetActive(true);
            E1M9Star2.SetActive(true);
        }

        if (levelManager.E1M9LevelStars >= 3)
        {
            E1M9Star1.SetActive(true);
            E1M9Star2.SetActive(true);
            E1M9Star3.SetActive(true);
        }

        // MISSION 10 Stars

        if (levelManager.E1M10LevelStars >= 1)
        {
            E1M10Star1.SetActive(true);
        }

        if (levelManager.E1M10LevelStars >= 2)
        {
            E1M10Star1.SetActive(true);
            E1M10Star2.SetActive(true);
        }

        // Mission 10 follows the same cumulative pattern as the nine blocks above it.
        if (levelManager.E1M10LevelStars >= 3)
        {
            E1M10Star1.SetActive(true);
            E1M10Star2.SetActive(true);
            E1M10Star3.SetActive(true);
        }
    }

    /// <summary>
    /// Unlike the stars, each insignia is set both ways. The flag must equal exactly 1 to show it,
    /// and any other value, including 2 or a negative number, hides it.
    /// </summary>
    public void ShowChalllengeInsignias()
    {
        // MISION 1 - Show INSIGNIAS RECIEVED
        if (levelManager.E1M1HordeComplete == 1)
        {
            E1M1Horde.SetActive(true);

        }
        else
        {
            E1M1Horde.SetActive(false);
        }

        if (levelManager.E1M1TitanComplete == 1)
        {
            E1M1Titan.SetActive(true);
        }
        else
        {
            E1M1Titan.SetActive(false);
        }

        // MISION 2 - Show INSIGNIAS RECIEVED
        if (levelManager.E1M2HordeComplete == 1)
        {
            E1M2Horde.SetActive(true);

        }
        else
        {
            E1M2Horde.SetActive(false);
        }

        if (levelManager.E1M2TitanComplete == 1)
        {
            E1M2Titan.SetActive(true);
        }
        else
        {
            E1M2Titan.SetActive(false);
        }

        // MISION 3 - Show INSIGNIAS RECIEVED
        if (levelManager.E1M3HordeComplete == 1)
        {
            E1M3Horde.SetActive(true);

        }
        else
        {
            E1M3Horde.SetActive(false);
        }

        if (levelManager.E1M3TitanComplete == 1)
        {
            E1M3Titan.SetActive(true);
        }
        else
        {
            E1M3Titan.SetActive(false);
        }

        // MISION 4 - Show INSIGNIAS RECIEVED
        if (levelManager.E1M4HordeComplete == 1)
        {
            E1M4Horde.SetActive(true);

        }
        else
        {
            E1M4Horde.SetActive(false);
        }

        if (levelManager.E1M4TitanComplete == 1)
        {
            E1M4Titan.SetActive(true);
        }
        else
        {
            E1M4Titan.SetActive(false);
        }

        // MISION 5 - Show INSIGNIAS RECIEVED
        if (levelManager.E1M5HordeComplete == 1)
        {
            E1M5Horde.SetActive(true);

        }
        else
        {
            E1M5Horde.SetActive(false);
        }

        if (levelManager.E1M5TitanComplete == 1)
        {
            E1M5Titan.SetActive(true);
        }
        else
        {
            E1M5Titan.SetActive(false);
        }

        // MISION 6 - Show INSIGNIAS RECIEVED
        if (levelManager.E1M6HordeComplete == 1)
        {
            E1M6Horde.SetActive(true);

        }
        else
        {
            E1M6Horde.SetActive(false);
        }

        if (levelManager.E1M6TitanComplete == 1)
        {
            E1M6Titan.SetActive(true);
        }
        else
        {
            E1M6Titan.SetActive(false);
        }

        // MISION 7 - Show INSIGNIAS RECIEVED
        if (levelManager.E1M7HordeComplete == 1)
        {
            E1M7Horde.SetActive(true);

        }
        else
        {
            E1M7Horde.SetActive(false);
        }

        if (levelManager.E1M7TitanComplete == 1)
        {
            E1M7Titan.SetActive(true);
        }
        else
        {
            E1M7Titan.SetActive(false);
        }

        // MISION 8 - Show INSIGNIAS RECIEVED
        if (levelManager.E1M8HordeComplete == 1)
        {
            E1M8Horde.SetActive(true);

        }
        else
        {
            E1M8Horde.SetActive(false);
        }

        if (levelManager.E1M8TitanComplete == 1)
        {
            E1M8Titan.SetActive(true);
        }
        else
        {
            E1M8Titan.SetActive(false);
        }

        // MISION 9 - Show INSIGNIAS RECIEVED
        if (levelManager.E1M9HordeComplete == 1)
        {
            E1M9Horde.SetActive(true);

        }
        else
        {
            E1M9Horde.SetActive(false);
        }

        if (levelManager.E1M9TitanComplete == 1)
        {
            E1M9Titan.SetActive(true);
        }
        else
        {
            E1M9Titan.SetActive(false);
        }

        // MISION 10 - Show INSIGNIAS RECIEVED
        if (levelManager.E1M10HordeComplete == 1)
        {
            E1M10Horde.SetActive(true);

        }
        else
        {
            E1M10Horde.SetActive(false);
        }

        // Mission 10's Titan insignia uses its own flag, separate from the Horde flag checked just
        // above.
        if (levelManager.E1M10TitanComplete == 1)
        {
            E1M10Titan.SetActive(true);
        }
        else
        {
            E1M10Titan.SetActive(false);
        }
    }

    /// <summary>
    /// The empty then-branches mean a count of exactly 3 changes nothing. Any other count,
    /// including a value above 3, makes both special-ops buttons for that mission non-interactable.
    /// Because interactable is never set to true here, a button locked on one pass stays locked
    /// after the count reaches 3 unless it is re-enabled outside this method.
    /// </summary>
    public void LockUnlockModes()
    {
        // LOCK-UNCLOCK MISSION 1
        if (levelManager.E1M1LevelStars == 3)
        {
        }
        else
        {
            E1M1HordeButton.interactable = false;
        }

        // Horde and Titan for the same mission test the same star count, so they are always locked
        // together.
        if (levelManager.E1M1LevelStars == 3)
        {
        }
        else
        {
            E1M1TitanButton.interactable = false;
        }

        //LOCK-UNLOCK MISSION 2

        if (levelManager.E1M2LevelStars == 3)
        {
        }
        else
        {
            E1M2HordeButton.interactable = false;
        }

        if (levelManager.E1M2LevelStars == 3)
        {
        }
        else
        {
            E1M2TitanButton.interactable = false;
        }

        // LOCK-UNLOCK MISSION 3

        if (levelManager.E1M3LevelStars == 3)
        {
        }
        else
        {
            E1M3HordeButton.interactable = false;
        }

        if (levelManager.E1M3LevelStars == 3)
        {
        }
        else
        {
            E1M3TitanButton.interactable = false;
        }

        //LOCK-UNLOCK MISSION 4

        if (levelManager.E1M4LevelStars == 3)
        {
        }
        else
        {
            E1M4HordeButton.interactable = false;
        }

        if (levelManager.E1M4LevelStars == 3)
        {
        }
        else
        {
            E1M4TitanButton.interactable = false;
        }

        // LOCK-UNLOCK MISSION 5

        if (levelManager.E1M5LevelStars == 3)
        {
        }
        else
        {
            E1M5HordeButton.interactable = false;
        }

        if (levelManager.E1M5LevelStars == 3)
        {
        }
        else
        {
            E1M5TitanButton.interactable = false;
        }

        //LOCK-UNLOCK MISSION 6

        if (levelManager.E1M6LevelStars == 3)
        {
        }
        else
        {
            E1M6HordeButton.interactable = false;
        }

        if (levelManager.E1M6LevelStars == 3)
        {
        }
        else
        {
            E1M6TitanButton.interactable = false;
        }

        // LOCK-UNLOCK MISSION 7

        if (levelManager.E1M7LevelStars == 3)
        {
        }
        else
        {
            E1M7HordeButton.interactable = false;
        }

        if (levelManager.E1M7LevelStars == 3)
        {
        }
        else
        {
            E1M7TitanButton.interactable = false;
        }

        // LOCK-UNLOCK MISSION 8

        if (levelManager.E1M8LevelStars == 3)
        {
        }
        else
        {
            E1M8HordeButton.interactable = false;
        }

        if (levelManager.E1M8LevelStars == 3)
        {
        }
        else
        {
            E1M8TitanButton.interactable = false;
        }


        // LOCK-UNLOCK MISSION 9

        if (levelManager.E1M9LevelStars == 3)
        {
        }
        else
        {
            E1M9HordeButton.interactable = false;
        }

        if (levelManager.E1M9LevelStars == 3)
        {
        }
        else
        {
            E1M9TitanButton.interactable = false;
        }

        // LOCK-UNLOCK MISSION 10

        if (levelManager.E1M10LevelStars == 3)
        {
        }
        else
        {
            E1M10HordeButton.interactable = false;
        }

        if (levelManager.E1M10LevelStars == 3)
        {
        }
        else
        {
            // Last of the twenty special-ops buttons, locked under the same exactly-three-stars
            // rule.
            E1M10TitanButton.interactable = false;
        }
    }

    /// <summary>
    /// Overwrites both survival labels on every pass with the text form of the manager's current
    /// wave values, so they always show the latest stored counts.
    /// </summary>
    public void ShowSurvivalWaves()
    {
        // Each survival label is written from its own field of the manager, and both writes happen
        // regardless of whether the survival objects are currently visible.
        SurvivalScore1.text = levelManager.E1S1Waves.ToString();        
        SurvivalScore2.text = levelManager.E1S2Waves.ToString();
    }
}
