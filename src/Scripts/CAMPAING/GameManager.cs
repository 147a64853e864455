/*
 * Runs the end of a level for campaign, horde, titan and survival stages. Update watches
 * Base.BaseHP and two debug keys, and WinLevel or LoseLevel picks a reward path. That path turns
 * kills, gathered gold and the star rating into tech points and gold, caps them from upgrade
 * tables, adds them to a JSON save file and counts the totals up on the win or game-over panel.
 * The static GameIsOver, killCount and GoldToAdd are shared with other scripts and are zeroed when
 * the level starts. Upgrade multipliers are fixed in Awake, caps are filled just before they are
 * compared, and the CONTINUE methods record mission, horde and titan progress through
 * LevelManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.EventSystems;
using System.IO;


/// <summary>
/// Scene component that owns the win and lose flow; the mode flags set in the inspector decide
/// which reward caps, progress records and scene loads apply.
/// </summary>
public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Path and text of the save JSON, rebuilt by each reward method before it reads and rewrites
    /// the file.
    /// </summary>
    private string filePath;
    private string jsonString;

    public Texture2D cursor;

	[Header("Campaing Level")]
	public bool isCampaingLevel;
	/// <summary>
	/// Mission number 1 to 10, used to pick which E1M*LevelStars record to update and to advance
	/// Episode1CurrentMission; other values update nothing.
	/// </summary>
	public int CampaingLevel;

	[Header("HordeLevel Level")]
	public bool isHordeChallenge;
	/// <summary>
	/// Horde stage 1 to 10, selecting which E1M*HordeComplete flag CONTINUEpasarHorde sets.
	/// </summary>
	public int HordeLevel;

	[Header("TitanLevel")]
	public bool isTitanChallenge;
	public int TitanLevel;

	[Header("Survival Level")]
	public bool isSurvivialStage;
	/// <summary>
	/// Survival stage whose best wave score is kept: 1 writes E1S1Waves, 2 writes E1S2Waves,
	/// anything else records nothing.
	/// </summary>
	public int SurvivalLevel;

	/// <summary>
	/// Static, so it outlives scene loads; Start clears it, and every end path sets it so rewards
	/// and panels are produced once per level.
	/// </summary>
	public static bool GameIsOver;

    [Header("GAME OVER MENU")]
    public GameObject gameOverUI;
    /// <summary>
    /// Optional button whose onClick listeners LoseLevel fires by code when the level is lost.
    /// </summary>
    public Button closeDeploy;

    [Header("WIN MENU")]
    public GameObject completeLevelUI;

	[Header("WIN Cinematics")]
	public bool CinematicEndingWIN;
	public GameObject CinematicEndingWinGO;

	/// <summary>
	/// Gold gathered during the level, static so other scripts can add to it; the reward methods
	/// multiply and cap it in place, so afterwards it holds the amount actually awarded.
	/// </summary>
	public static float GoldToAdd;
	/// <summary>
	/// Enemies killed this level; half of it (a quarter in survival) becomes tech points, and the
	/// full count is added to the saved killCount.
	/// </summary>
	public static int killCount; 
    /// <summary>
    /// Tech points after the lab multiplier and the cap; this is what is saved and what the stars
    /// counters display.
    /// </summary>
    private float TotalTechPointsToAdd;

	/// <summary>
	/// Fetched in Start only for survival stages; LoseLevel reads its waveScore.
	/// </summary>
	private WaveSpawnerSurvival wavespawnersurvival;

	[Header("WIN UI TEXT")]
	public Text GoldFinalTextWIN;
	public Text StarsFinalTextWIN;
	public Text killCountFinalTextWIN;
	/// <summary>
	/// Star icons switched on by ShowStarsLevel; they are only ever activated here, never hidden.
	/// </summary>
	public GameObject Star1;
	public GameObject Star2;
	public GameObject Star3;

	[Header("LOSE UI TEXT")]
	public Text GoldFinalTextLOSE;
	public Text StarsFinalTextLOSE;
	public Text killCountFinalTextLOSE;

    /// <summary>
    /// Singleton holding purchased upgrades, read for the gold and lab multipliers and for the
    /// capacity tiers that choose the caps.
    /// </summary>
    public static ChequeoDeMejorasCompradas TechStatus;
    public static LevelManager levelManager;

    /// <summary>
    /// Gold multiplier from 1.0 to 1.5: +0.2 for Goldmk1 and +0.3 for Goldmk2.
    /// </summary>
    private float goldInterestUpgrade;
    /// <summary>
    /// Tech point multiplier from 1.0 to 1.7: +0.3 for LABmk1 and +0.4 for LABmk2.
    /// </summary>
    private float LABUpgrade;

    /// <summary>
    /// Raw tech points before the multiplier: the star bonus plus the kill share.
    /// </summary>
    private float TotalTechPoints;
    /// <summary>
    /// Upper limits filled by the cap-table methods; until one of them runs they hold their
    /// previous values, which start at 0.
    /// </summary>
    private float MaxTechPointsWin;
    private float MaxTechPointsLose;
    private float MaxTechPointsWinSurvival;

    private float GoldwinMaxCampaing;
    private float GoldLoseMaxCampaing;
    private float GoldwinMaxSurvival;

    /// <summary>
    /// Seconds between starting the win cinematic and granting rewards; WaitForSeconds uses scaled
    /// time, so a Time.timeScale of 0 holds it.
    /// </summary>
    public float timeToWinMenuUp = 10f;
    /// <summary>
    /// Delay before the result counters start counting up.
    /// </summary>
    public float timeToDisplayNumbers = 0.7f;

    /// <summary>
    /// Star rating 0 to 3 set by ShowStarsLevel; resetValuesGoldStars does not clear it, and
    /// salvarEstrellasMision stores it.
    /// </summary>
    private int StarsInterna;

    

    /// <summary>
    /// Serializable shape of the save record, so JsonUtility and the inspector can read and write
    /// its public fields.
    /// </summary>
    [System.Serializable]
    public class User01SaveData
    {
        public int DifficultyLevel;
        public bool isFirstGame;

        public bool isBoss1AnimaReady;
        public bool isBoss1AnimaDone;

        public float stars;
        public float starsBank;
        public float Gold;

        public int levelsUnlock;

        public int killCount;

    }

    /// <summary>
    /// Computes both multipliers once, from the upgrade tiers read when the level loads; Start
    /// fetching TechStatus again does not recompute them.
    /// </summary>
    void Awake()
    {
        TechStatus = ChequeoDeMejorasCompradas.Instance;

        goldInterestUpgrade = 1.0f;

        // With no TechStatus both multipliers stay at 1.0 and only a log line is written.
        if(TechStatus != null)
        {
            if(TechStatus.Goldmk1 == 0)
            {
                goldInterestUpgrade = (goldInterestUpgrade + 0.0f);
            }else if(TechStatus.Goldmk1 == 1)
            {
                // Tiers are checked separately and add up, so owning both gold upgrades gives 1.0
                // + 0.2 + 0.3 = 1.5.
                goldInterestUpgrade = (goldInterestUpgrade+0.2f);
            }

            if(TechStatus.Goldmk2 == 0)
            {
                goldInterestUpgrade = (goldInterestUpgrade + 0.0f);
            }else if(TechStatus.Goldmk2 == 1)
            {
                goldInterestUpgrade = (goldInterestUpgrade + 0.3f);
            }
        }else{
            Debug.Log("No esta levantando user data GOLD" + TechStatus);
        }

        LABUpgrade = 1.0f;

        if(TechStatus != null)
        {
            if(TechStatus.LABmk1 == 0)
            {
                LABUpgrade = (LABUpgrade + 0.0f);
            }else if(TechStatus.LABmk1 == 1)
            {
                // Likewise both lab upgrades give 1.0 + 0.3 + 0.4 = 1.7.
                LABUpgrade = (LABUpgrade+0.3f);
            }

            if(TechStatus.LABmk2 == 0)
            {
                LABUpgrade = (LABUpgrade + 0.0f);
            }else if(TechStatus.LABmk2 == 1)
            {
                LABUpgrade = (LABUpgrade + 0.4f);
            }
        }else{
            Debug.Log("No esta levantando user data TECH LABB" + TechStatus);
        }


		resetValuesGoldStars();


    }


	/// <summary>
	/// Unity calls Awake, then OnEnable, then Start; zeroing in each also clears totals when the
	/// object is re-enabled.
	/// </summary>
	void OnEnable()
	{
		resetValuesGoldStars();
	}

    /// <summary>
    /// Caches the singletons the end-of-level code needs; in survival stages a missing spawner or
    /// LevelManager is only logged, and LoseLevel later reads both.
    /// </summary>
    void Start()
    {
        //Instancia
        TechStatus = ChequeoDeMejorasCompradas.Instance;

        levelManager = LevelManager.Instance;
        
        if(isSurvivialStage == true)
		{
			wavespawnersurvival = WaveSpawnerSurvival.Instance;

			if(wavespawnersurvival == null) 
				{
					Debug.Log("Error: wave spawner survival");
				}

			if(levelManager == null) 
				{
					Debug.Log("Error: Level Manager");
				}
		}

        // Needed because the static flag keeps a previous level's true across scene loads, which
        // would block both the HP check and WinLevel.
        GameIsOver = false;
		resetValuesGoldStars();
    }

    // Update is called once per frame

    void Update()
    {

		// Debug-only shortcuts: End forces a loss and Home forces a win. Debug.isDebugBuild is
		// true in the Editor, so they work there as well.
		if (Debug.isDebugBuild && Input.GetKeyDown("end") && GameIsOver == false)
		{
			LoseLevel();
		}

		if (Debug.isDebugBuild && Input.GetKeyDown("home"))
		{
			WinLevel();
		}

		// The flag is set before LoseLevel so later frames with HP still at or below 0 do not run
		// the loss path again.
		if (Base.BaseHP <= 0 && GameIsOver == false)
		{
			GameIsOver = true;
			LoseLevel();
		}
    }

    /// <summary>
    /// Only the first end event counts. With a cinematic, rewards and the panel wait for
    /// timeAfterCinematicWin; GameIsOver is set at once, so a later HP loss cannot fire LoseLevel
    /// meanwhile.
    /// </summary>
    public void WinLevel()
    {
            if(GameIsOver == false)
            {	
				if (CinematicEndingWIN == true)
				{
					GameIsOver = true;

					CinematicEndingWinGO.SetActive(true);

                    StartCoroutine(timeAfterCinematicWin());

				}else{
					
					GameIsOver = true;

					WinCampaingHordTitanTechPointsGoldPoints();

					completeLevelUI.SetActive(true);

				}
               
            }
            
    }

	/// <summary>
	/// Does not check GameIsOver itself; Update and the End key check it before calling. Survival
	/// stages take the survival reward path and keep their wave record, and every other mode takes
	/// the campaign loss path.
	/// </summary>
	public void LoseLevel()
	{
		if (isSurvivialStage == true)
		{
			SurvivalTechPointsGoldPoints();

            //Survival Stage 1
            if(SurvivalLevel == 1)
            {
                // Keeps the best wave reached; because the test is >=, a tie also rewrites and
                // saves the same value.
                if(wavespawnersurvival.waveScore >= levelManager.E1S1Waves)
                {
                    Debug.Log("Increment Waves S1");
                    levelManager.E1S1Waves = wavespawnersurvival.waveScore;
                    levelManager.SaveSurvivalProgress();
                }
            }

            //Survival Stage 2
            if(SurvivalLevel == 2)
            {
                if(wavespawnersurvival.waveScore >= levelManager.E1S2Waves)
                {
                    Debug.Log("Increment Waves S2");
                    levelManager.E1S2Waves = wavespawnersurvival.waveScore;
                    levelManager.SaveSurvivalProgress();
                }
            }

		}
		else
		{
			LoseCampaingHordTitanTechPointsGoldPoints();
		}


		// Set here as well because the End key and other callers reach this method without setting
		// the flag.
		GameIsOver = true;
		gameOverUI.SetActive(true);

		if (closeDeploy != null)
		{
			// Runs the button's listeners as if it had been clicked.
			closeDeploy.onClick.Invoke();
		}
	}

	/// <summary>
	/// Ends the level as a loss without checking GameIsOver. Unlike LoseLevel, it always uses the
	/// campaign loss rewards, even in survival, and does not fire closeDeploy.
	/// </summary>
	public void EndGameHouseHold()
	{
		GameIsOver = true;
		LoseCampaingHordTitanTechPointsGoldPoints();
		gameOverUI.SetActive(true);
	}


	//WIN INCREMENT STARS & GOLD FINISHING CAMPAING, TITAN or HORDE CHALLENGE - WIN
	public void WinCampaingHordTitanTechPointsGoldPoints()
	{
// Reads the whole save, adds this win's rewards and writes it back. File.ReadAllText throws if the
// file is missing, and that stops the method before anything is granted.
filePath = Application.streamingAssetsPath + "/User01SaveData.json";
jsonString = File.ReadAllText(filePath);
userData.User01SaveData User01SaveDataoBJECT = JsonUtility.FromJson<userData.User01SaveData>(jsonString);

		// Must run first: it adds the star bonus to TotalTechPoints and fills the win caps that
		// the checks below compare against.
		ShowStarsLevel();

        //Tech Points
        TotalTechPoints = TotalTechPoints + (killCount/2f);
        TotalTechPointsToAdd = TotalTechPoints*LABUpgrade;

        //Gold Points
        GoldToAdd = GoldToAdd*goldInterestUpgrade;

        // Caps apply only in these three modes; a survival stage ending through a win keeps the
        // uncapped values.
        if(isCampaingLevel == true || isHordeChallenge == true || isTitanChallenge == true)
        {
		 //Cap Techpoints 
            if(TotalTechPointsToAdd >= MaxTechPointsWin)
            {
                TotalTechPointsToAdd = MaxTechPointsWin;
            }

        //Cap Gold
            if(GoldToAdd >= GoldwinMaxCampaing)
            {
                GoldToAdd = GoldwinMaxCampaing;
            }
        }

		// Stars and starsBank both grow by the same tech points, and gold and kills accumulate on
		// top of the saved totals.
		User01SaveDataoBJECT.stars += TotalTechPointsToAdd;
        User01SaveDataoBJECT.starsBank += TotalTechPointsToAdd;
		User01SaveDataoBJECT.Gold += GoldToAdd; 
		User01SaveDataoBJECT.killCount += killCount; 

        // The counters read the fields after their delay, so they show the capped amounts computed
        // above.
        StartCoroutine(AnimateTextGoldFinalTextWIN());
        StartCoroutine(AnimateTextStarsFinalTextWIN());
        StartCoroutine(AnimateTextkillCountFinalTextWIN());

// Rewrites the whole file with the updated record.
jsonString = JsonUtility.ToJson(User01SaveDataoBJECT);
File.WriteAllText(filePath, jsonString);

// Saves the star rating for campaign missions once the save file is written.
salvarEstrellasMision();

	}

    //Lose - Stars Lose Campaing
    public void LoseCampaingHordTitanTechPointsGoldPoints()
    {
// Same read, add and write cycle as the win path, but with loss caps and no star bonus or star
// icons.
filePath = Application.streamingAssetsPath + "/User01SaveData.json";
jsonString = File.ReadAllText(filePath);
userData.User01SaveData User01SaveDataoBJECT = JsonUtility.FromJson<userData.User01SaveData>(jsonString);

        // Uses the one-star table, which sets MaxTechPointsLose to 200 and GoldLoseMaxCampaing to
        // 100, 115 or 125 depending on the gold capacity tier.
        TechPointsGoldPointsCap1Stars();

        //Tech Points
        TotalTechPoints = TotalTechPoints + (killCount/2f);
        TotalTechPointsToAdd = TotalTechPoints*LABUpgrade;

        //Gold Points
        GoldToAdd = GoldToAdd*goldInterestUpgrade;

        if(isCampaingLevel == true || isHordeChallenge == true || isTitanChallenge == true)
        {
        //Cap Techpoints
            if(TotalTechPointsToAdd >= MaxTechPointsLose)
            {
                TotalTechPointsToAdd = MaxTechPointsLose;
            }
        //Cap Gold 
            if(GoldToAdd >= GoldLoseMaxCampaing)
            {
                GoldToAdd = GoldLoseMaxCampaing;
            }
        }

		User01SaveDataoBJECT.stars += TotalTechPointsToAdd;
        User01SaveDataoBJECT.starsBank += TotalTechPointsToAdd;
		User01SaveDataoBJECT.Gold += GoldToAdd; 
		User01SaveDataoBJECT.killCount += killCount; 

        StartCoroutine(AnimateTextGoldFinalTextLOSE());
        StartCoroutine(AnimateTextStarsFinalTextLOSE());
        StartCoroutine(AnimateTextkillCountFinalTextLOSE());

jsonString = JsonUtility.ToJson(User01SaveDataoBJECT);
File.WriteAllText(filePath, jsonString);

// The loss path never sets StarsInterna, so this stores whatever rating it already holds, 0 unless
// a win set it earlier.
salvarEstrellasMision();

	}


    //Lose - Stars Lose Survival
    public void SurvivalTechPointsGoldPoints()
    {
// Survival reward cycle: only kills and gold count, with no star bonus, and the star records are
// not touched.
filePath = Application.streamingAssetsPath + "/User01SaveData.json";
jsonString = File.ReadAllText(filePath);
userData.User01SaveData User01SaveDataoBJECT = JsonUtility.FromJson<userData.User01SaveData>(jsonString);

        //Tech Points
        TotalTechPoints = TotalTechPoints + (killCount/4f);
        TotalTechPointsToAdd = TotalTechPoints*LABUpgrade;

        //Gold Points WIN MISSION BASE GOLD
        GoldToAdd = (10+GoldToAdd)*goldInterestUpgrade/9;

        // Fills the caps; only the two survival limits are compared below.
        TechGOldCapSurvival();

        // Called from LoseLevel only when isSurvivialStage is true, so these caps apply there.
        if(isSurvivialStage == true)
        {
        //Cap Techpoints
            if(TotalTechPointsToAdd >= MaxTechPointsWinSurvival)
            {
                TotalTechPointsToAdd = MaxTechPointsWinSurvival;
            }
        //Cap Gold 
            if(GoldToAdd >= GoldwinMaxSurvival)
            {
                GoldToAdd = GoldwinMaxSurvival;
            }
        }

		User01SaveDataoBJECT.stars += TotalTechPointsToAdd;
        User01SaveDataoBJECT.starsBank += TotalTechPointsToAdd;
		User01SaveDataoBJECT.Gold += GoldToAdd; 
		User01SaveDataoBJECT.killCount += killCount; 

          // Survival results are shown on the game-over panel's counters.
          StartCoroutine(AnimateTextGoldFinalTextLOSE());
        StartCoroutine(AnimateTextStarsFinalTextLOSE());
        StartCoroutine(AnimateTextkillCountFinalTextLOSE());

// The save file is written here; the wave record is updated afterwards by LoseLevel.
jsonString = JsonUtility.ToJson(User01SaveDataoBJECT);
File.WriteAllText(filePath, jsonString);

    }


    //STARS UI COMPLETE LEVEL
    public void ShowStarsLevel()
    {

        // Rates the win by remaining base HP: 475 or more gives 3 stars (+250), 251 to 474 gives 2
        // (+150), and 1 to 250 gives 1 (+100). Example: 300 HP gives 2 stars and 150 bonus points.
        if(Base.BaseHP >= 475)
        {
            Star1.SetActive(true);
            Star2.SetActive(true);
            Star3.SetActive(true); 
			StarsInterna = 3;

            TotalTechPoints = TotalTechPoints + 250f;//EXTRA TECH POINTS
            TechPointsGoldPointsCap3Stars();
        }else if(Base.BaseHP < 475 && Base.BaseHP >= 251)
        {
            Star1.SetActive(true);
            Star2.SetActive(true);
			StarsInterna = 2;
            TotalTechPoints = TotalTechPoints + 150f;//EXTRA TECH POINTS
            TechPointsGoldPointsCap2Stars();
        }else if(Base.BaseHP < 251 && Base.BaseHP >= 1)
        {
            Star1.SetActive(true);
			StarsInterna = 1;
            TotalTechPoints = TotalTechPoints + 100f;//EXTRA TECH POINTS
            TechPointsGoldPointsCap1Stars();
        }else if(Base.BaseHP <= 1)
        {
            TechPointsGoldPointsCap1Stars();
        }
     
    }

    /// <summary>
    /// Cap table with the same numbers as the one-star table, used before the survival caps are
    /// compared.
    /// </summary>
    public void TechGOldCapSurvival()
    {
        if(TechStatus != null)
        {

            // Rows run in order, so LABCapacitymk2 == 1 overwrites whichever LABCapacitymk1 row
            // was set; if no row matches, the caps keep their earlier values.
            if(TechStatus.LABCapacitymk1 == 0)
            {
                MaxTechPointsWin = 300f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 650f;
            }

            if(TechStatus.LABCapacitymk1 == 1)
            {
                MaxTechPointsWin = 350f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 850f;
            }

            if(TechStatus.LABCapacitymk2 == 1)
            {
                MaxTechPointsWin = 400f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 950f;
            }


            // Gold caps follow the same rule, with GoldCapacitymk2 == 1 overriding the mk1 rows.
            if(TechStatus.GoldCapacitymk1 == 0)
            {
                GoldwinMaxCampaing = 175f;
                GoldLoseMaxCampaing = 100f;
                GoldwinMaxSurvival = 500f;
            }

            if(TechStatus.GoldCapacitymk1 == 1)
            {
                GoldwinMaxCampaing = 250f;
                GoldLoseMaxCampaing = 115f;
                GoldwinMaxSurvival = 700f;
            }

            if(TechStatus.GoldCapacitymk2 == 1)
            {
                GoldwinMaxCampaing = 350f;
                GoldLoseMaxCampaing = 125f;
                GoldwinMaxSurvival = 850;
            }

        }else{
            Debug.Log("ERROR Carga de 1 STARS Cap" + TechStatus);
        }
        
    }

    /// <summary>
    /// Three-star caps: win tech points 550, 750 or 850 and win gold 450, 500 or 650 by capacity
    /// tier; the loss and survival values match the other tables. With no TechStatus the caps stay
    /// unchanged, which is 0 on a first call, so every non-negative reward would be cut to 0.
    /// </summary>
    public void TechPointsGoldPointsCap3Stars()
    {
        if(TechStatus != null)
        {

            if(TechStatus.LABCapacitymk1 == 0)
            {
                MaxTechPointsWin = 550f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 650f;
            }

            if(TechStatus.LABCapacitymk1 == 1)
            {
                MaxTechPointsWin = 750f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 850f;
            }

            if(TechStatus.LABCapacitymk2 == 1)
            {
                MaxTechPointsWin = 850f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 950f;
            }


            if(TechStatus.GoldCapacitymk1 == 0)
            {
                GoldwinMaxCampaing = 450f;
                GoldLoseMaxCampaing = 100f;
                GoldwinMaxSurvival = 500f;
            }

            if(TechStatus.GoldCapacitymk1 == 1)
            {
                GoldwinMaxCampaing = 500f;
                GoldLoseMaxCampaing = 115f;
                GoldwinMaxSurvival = 700f;
            }

            if(TechStatus.GoldCapacitymk2 == 1)
            {
                GoldwinMaxCampaing = 650f;
                GoldLoseMaxCampaing = 125f;
                GoldwinMaxSurvival = 850;
            }

        }else{
            Debug.Log("ERROR Carga de 3 STARS Cap" + TechStatus);
        }

    }

    /// <summary>
    /// Two-star caps: win tech points 400, 500 or 600 and win gold 300, 350 or 450 by capacity
    /// tier.
    /// </summary>
    public void TechPointsGoldPointsCap2Stars()
    {
        if(TechStatus != null)
        {

            if(TechStatus.LABCapacitymk1 == 0)
            {
                MaxTechPointsWin = 400f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 650f;
            }

            if(TechStatus.LABCapacitymk1 == 1)
            {
                MaxTechPointsWin = 500f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 850f;
            }

            if(TechStatus.LABCapacitymk2 == 1)
            {
                MaxTechPointsWin = 600f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 950f;
            }


            if(TechStatus.GoldCapacitymk1 == 0)
            {
                GoldwinMaxCampaing = 300f;
                GoldLoseMaxCampaing = 100f;
                GoldwinMaxSurvival = 500f;
            }

            if(TechStatus.GoldCapacitymk1 == 1)
            {
                GoldwinMaxCampaing = 350f;
                GoldLoseMaxCampaing = 115f;
                GoldwinMaxSurvival = 700f;
            }

            if(TechStatus.GoldCapacitymk2 == 1)
            {
                GoldwinMaxCampaing = 450f;
                GoldLoseMaxCampaing = 125f;
                GoldwinMaxSurvival = 850;
            }

        }else{
            Debug.Log("ERROR Carga de 2 STARS Cap" + TechStatus);
        }
        }

    /// <summary>
    /// One-star caps, also used by the loss path: win tech points 300, 350 or 400 and win gold 175,
    /// 250 or 350 by capacity tier.
    /// </summary>
    public void TechPointsGoldPointsCap1Stars()
    {
        if(TechStatus != null)
        {

            if(TechStatus.LABCapacitymk1 == 0)
            {
                MaxTechPointsWin = 300f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 650f;
            }

            if(TechStatus.LABCapacitymk1 == 1)
            {
                MaxTechPointsWin = 350f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 850f;
            }

            if(TechStatus.LABCapacitymk2 == 1)
            {
                MaxTechPointsWin = 400f;
                MaxTechPointsLose = 200f;
                MaxTechPointsWinSurvival = 950f;
            }


            if(TechStatus.GoldCapacitymk1 == 0)
            {
                GoldwinMaxCampaing = 175f;
                GoldLoseMaxCampaing = 100f;
                GoldwinMaxSurvival = 500f;
            }

            if(TechStatus.GoldCapacitymk1 == 1)
            {
                GoldwinMaxCampaing = 250f;
                GoldLoseMaxCampaing = 115f;
                GoldwinMaxSurvival = 700f;
            }

            if(TechStatus.GoldCapacitymk2 == 1)
            {
                GoldwinMaxCampaing = 350f;
                GoldLoseMaxCampaing = 125f;
                GoldwinMaxSurvival = 850;
            }

        }else{
            Debug.Log("ERROR Carga de 1 STARS Cap" + TechStatus);
        }
    }



    /// <summary>
    /// Keeps the best star rating per campaign mission 1 to 10. A rating is stored and saved only
    /// when it is at least the stored one, so replaying with fewer stars leaves the record alone.
    /// </summary>
    public void salvarEstrellasMision()
    {
		//EPISODE 1 ---------------------------------------
		if (isCampaingLevel == true)
		{
			// Example: a stored 2 with a new 3 saves 3, while a new 1 saves nothing.
			if (CampaingLevel == 1 && StarsInterna >= levelManager.E1M1LevelStars) 
			{
				levelManager.E1M1LevelStars = StarsInterna;
				levelManager.SaveStarsProgressDebug();
			}

			if (CampaingLevel == 2 && StarsInterna >= levelManager.E1M2LevelStars) 
			{
				levelManager.E1M2LevelStars = StarsInterna;
				levelManager.SaveStarsProgressDebug();
			}

			if (CampaingLevel == 3 && StarsInterna >= levelManager.E1M3LevelStars) 
			{
				levelManager.E1M3LevelStars = StarsInterna;
				levelManager.SaveStarsProgressDebug();
			}

			if (CampaingLevel == 4 && StarsInterna >= levelManager.E1M4LevelStars) 
			{
				levelManager.E1M4LevelStars = StarsInterna;
				levelManager.SaveStarsProgressDebug();
			}

			if (CampaingLevel == 5 && StarsInterna >= levelManager.E1M5LevelStars) 
			{
				levelManager.E1M5LevelStars = StarsInterna;
				levelManager.SaveStarsProgressDebug();
			}

			if (CampaingLevel == 6 && StarsInterna >= levelManager.E1M6LevelStars) 
			{
				levelManager.E1M6LevelStars = StarsInterna;
				levelManager.SaveStarsProgressDebug();
			}

			if (CampaingLevel == 7 && StarsInterna >= levelManager.E1M7LevelStars) 
			{
				levelManager.E1M7LevelStars = StarsInterna;
				levelManager.SaveStarsProgressDebug();
			}

			if (CampaingLevel == 8 && StarsInterna >= levelManager.E1M8LevelStars) 
			{
				levelManager.E1M8LevelStars = StarsInterna;
				levelManager.SaveStarsProgressDebug();
			}

			if (CampaingLevel == 9 && StarsInterna >= levelManager.E1M9LevelStars) 
			{
				levelManager.E1M9LevelStars = StarsInterna;
				levelManager.SaveStarsProgressDebug();
			}

			if (CampaingLevel == 10 && StarsInterna >= levelManager.E1M10LevelStars) 
			{
				levelManager.E1M10LevelStars = StarsInterna;
				levelManager.SaveStarsProgressDebug();
			}
		}


    }

    //PASS LVL MISSION
    public void CONTINUEpasarMisionCampaing()
    {
		// Advances the campaign pointer only forward: with a current mission of 5, finishing 3
		// leaves it at 5, while finishing 6 sets and saves 6. Unlike the horde and titan methods,
		// it loads no scene.
		if (isCampaingLevel == true)
		{
			if (CampaingLevel >= levelManager.Episode1CurrentMission)
			{
				levelManager.Episode1CurrentMission = CampaingLevel;
                Debug.Log("Campaing Level pasando: " + CampaingLevel);
                Debug.Log("Campaing Level actual LM : " + levelManager.Episode1CurrentMission);

                levelManager.SavePlayerProgressCampaing();

			}
		}

     }

    //PASS LVL HORDE
    public void CONTINUEpasarHorde()
    {
		// Marks the horde stage complete, saves, and returns to LevelSelect. A HordeLevel outside
		// 1 to 10 records nothing and stays in the scene.
		if (isHordeChallenge == true)
		{
			if (HordeLevel == 1)
			{
				levelManager.E1M1HordeComplete = 1;
                Debug.Log("horde Complete " + levelManager.E1M1HordeComplete);

				levelManager.SaveHordeProgress();
				// The scene load happens inside the matching branch, so the flag is saved before
				// leaving the scene.
				SceneManager.LoadScene("LevelSelect");
			}

			if (HordeLevel == 2)
			{
				levelManager.E1M2HordeComplete = 1;
                Debug.Log("horde Complete " + levelManager.E1M2HordeComplete);

				levelManager.SaveHordeProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (HordeLevel == 3)
			{
				levelManager.E1M3HordeComplete = 1;
                Debug.Log("horde Complete " + levelManager.E1M3HordeComplete);

				levelManager.SaveHordeProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (HordeLevel == 4)
			{
				levelManager.E1M4HordeComplete = 1;
                Debug.Log("horde Complete " + levelManager.E1M4HordeComplete);

				levelManager.SaveHordeProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (HordeLevel == 5)
			{
				levelManager.E1M5HordeComplete = 1;
                Debug.Log("horde Complete " + levelManager.E1M5HordeComplete);

				levelManager.SaveHordeProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (HordeLevel == 6)
			{
				levelManager.E1M6HordeComplete = 1;
                Debug.Log("horde Complete " + levelManager.E1M6HordeComplete);

				levelManager.SaveHordeProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (HordeLevel == 7)
			{
				levelManager.E1M7HordeComplete = 1;
                Debug.Log("horde Complete " + levelManager.E1M7HordeComplete);

				levelManager.SaveHordeProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (HordeLevel == 8)
			{
				levelManager.E1M8HordeComplete = 1;
                Debug.Log("horde Complete " + levelManager.E1M8HordeComplete);

				levelManager.SaveHordeProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (HordeLevel == 9)
			{
				levelManager.E1M9HordeComplete = 1;
                Debug.Log("horde Complete " + levelManager.E1M9HordeComplete);

				levelManager.SaveHordeProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (HordeLevel == 10)
			{
				levelManager.E1M10HordeComplete = 1;
                Debug.Log("horde Complete " + levelManager.E1M10HordeComplete);

				levelManager.SaveHordeProgress();
				SceneManager.LoadScene("LevelSelect");
			}

		}
    }

    //PASS LVL TITAN
    public void CONTINUEpasarTitan()
    {
		// Titan counterpart of CONTINUEpasarHorde: sets the E1M*TitanComplete flag for levels 1 to
		// 10, saves, and loads LevelSelect.
		if (isTitanChallenge == true)
		{
			if (TitanLevel == 1)
			{
				levelManager.E1M1TitanComplete = 1;
                Debug.Log("Titan Complete " + levelManager.E1M1TitanComplete);

				levelManager.SaveTitanProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (TitanLevel == 2)
			{
				levelManager.E1M2TitanComplete = 1;
                Debug.Log("Titan Complete " + levelManager.E1M2TitanComplete);

				levelManager.SaveTitanProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (TitanLevel == 3)
			{
				levelManager.E1M3TitanComplete = 1;
                Debug.Log("Titan Complete " + levelManager.E1M3TitanComplete);

				levelManager.SaveTitanProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (TitanLevel == 4)
			{
				levelManager.E1M4TitanComplete = 1;
                Debug.Log("Titan Complete " + levelManager.E1M4TitanComplete);

				levelManager.SaveTitanProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (TitanLevel == 5)
			{
				levelManager.E1M5TitanComplete = 1;
                Debug.Log("Titan Complete " + levelManager.E1M5TitanComplete);

				levelManager.SaveTitanProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (TitanLevel == 6)
			{
				levelManager.E1M6TitanComplete = 1;
                Debug.Log("Titan Complete " + levelManager.E1M6TitanComplete);

				levelManager.SaveTitanProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (TitanLevel == 7)
			{
				levelManager.E1M7TitanComplete = 1;
                Debug.Log("Titan Complete " + levelManager.E1M7TitanComplete);

				levelManager.SaveTitanProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (TitanLevel == 8)
			{
				levelManager.E1M8TitanComplete = 1;
                Debug.Log("Titan Complete " + levelManager.E1M8TitanComplete);

				levelManager.SaveTitanProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (TitanLevel == 9)
			{
				levelManager.E1M9TitanComplete = 1;
                Debug.Log("Titan Complete " + levelManager.E1M9TitanComplete);

				levelManager.SaveTitanProgress();
				SceneManager.LoadScene("LevelSelect");
			}

			if (TitanLevel == 10)
			{
				levelManager.E1M10TitanComplete = 1;
                Debug.Log("Titan Complete " + levelManager.E1M10TitanComplete);

				levelManager.SaveTitanProgress();
				SceneManager.LoadScene("LevelSelect");
			}

		}
    }

	/// <summary>
	/// Zeroes the per-level counters, including the statics that would otherwise carry over from
	/// the previous scene. Star rating and caps are not reset.
	/// </summary>
	private void resetValuesGoldStars()
	{
		killCount = 0;
		TotalTechPoints = 0f;
        TotalTechPointsToAdd = 0f;
		GoldToAdd = 0f;
	}


    /// <summary>
    /// Counts the gold label up from 0 in whole steps after the display delay. Each WaitForSeconds
    /// resumes on a later frame, so the count rises about one unit per frame: 450 gold takes about
    /// 7.5 s at 60 fps.
    /// </summary>
    IEnumerator AnimateTextGoldFinalTextWIN()
    {
        GoldFinalTextWIN.text = 0 + "";
        int valor = 0;

        yield return new WaitForSeconds(timeToDisplayNumbers);

        // Compares an int with a float, so a fractional target rounds up on screen: for 24.4 the
        // count stops at 25.
        while(valor < GoldToAdd)
        {
            valor++;
            GoldFinalTextWIN.text = valor + "";

            yield return new WaitForSeconds(0.005f);
              
        }
    }
    
    /// <summary>
    /// Same count-up for the awarded tech points.
    /// </summary>
    IEnumerator AnimateTextStarsFinalTextWIN()
    {
        StarsFinalTextWIN.text = 0 + "";
        int valor = 0;

        yield return new WaitForSeconds(timeToDisplayNumbers);

        while(valor < TotalTechPointsToAdd)
        {
            valor++;
            StarsFinalTextWIN.text = valor + "";

            yield return new WaitForSeconds(0.005f);
              
        }
    }
    
    /// <summary>
    /// Same count-up for the level's kill count.
    /// </summary>
    IEnumerator AnimateTextkillCountFinalTextWIN()
    {
        killCountFinalTextWIN.text = 0 + "";
        int valor = 0;

        yield return new WaitForSeconds(timeToDisplayNumbers);

        while(valor < killCount)
        {
            valor++;
            killCountFinalTextWIN.text = valor + "";

            yield return new WaitForSeconds(0.005f);
              
        }
    }
    
    /// <summary>
    /// Loss-panel copy of the gold counter, also used for survival results.
    /// </summary>
    IEnumerator AnimateTextGoldFinalTextLOSE()
    {
        GoldFinalTextLOSE.text = 0 + "";
        int valor = 0;

        yield return new WaitForSeconds(timeToDisplayNumbers);

        while(valor < GoldToAdd)
        {
            valor++;
            GoldFinalTextLOSE.text = valor + "";

            yield return new WaitForSeconds(0.005f);
              
        }
    }
    
    /// <summary>
    /// Loss-panel tech point counter.
    /// </summary>
    IEnumerator AnimateTextStarsFinalTextLOSE()
    {
        StarsFinalTextLOSE.text = 0 + "";
        int valor = 0;

        yield return new WaitForSeconds(timeToDisplayNumbers);

        while(valor < TotalTechPointsToAdd)
        {
            valor++;
            StarsFinalTextLOSE.text = valor + "";

            yield return new WaitForSeconds(0.005f);
              
        }
    }
    
    /// <summary>
    /// Loss-panel kill counter.
    /// </summary>
    IEnumerator AnimateTextkillCountFinalTextLOSE()
    {
        killCountFinalTextLOSE.text = 0 + "";
        int valor = 0;

        yield return new WaitForSeconds(timeToDisplayNumbers);

        while(valor < killCount)
        {
            valor++;
            killCountFinalTextLOSE.text = valor + "";
            yield return new WaitForSeconds(0.005f);
              
        }
    }


    /// <summary>
    /// Waits for the win cinematic, then grants the win rewards and shows the win panel, in the
    /// same order as WinLevel without a cinematic.
    /// </summary>
    IEnumerator timeAfterCinematicWin()
    {
        yield return new WaitForSeconds(timeToWinMenuUp);

        GameIsOver = true;

        WinCampaingHordTitanTechPointsGoldPoints();

        completeLevelUI.SetActive(true);
    }

}
