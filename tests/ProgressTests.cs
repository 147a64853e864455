/*
 * Tests cover campaign progress: level select, the LevelManager save file, winning and losing a
 * level, and the pause and end menus. Level() builds the user, progress and tech managers, a Base
 * and a wired GameManager, then runs one frame so their Start methods run. Kills() sets the static
 * totals that WinLevel and the lose path turn into tech points and gold. Results are read back
 * from the saved JSON through SavedUser and SavedProgress, and scene changes through the active
 * scene's name. Several values are static and outlive a single object: GameManager.GameIsOver,
 * killCount and GoldToAdd, Base.BaseHP, Time.timeScale and LevelManager.Instance.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Level select, level end, and the pause and end menus.
public class ProgressTests : GameTest
{
    // Wires every empty GameObject (inactive), Text, Button and AudioSource field, as the scene's inspector would.
    static T Wire<T>(T c) where T : Component
    {
        // Only public instance fields are considered; fields of other types are left untouched.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // Values a test set before wiring are kept. GetValue returns object, so this is the
            // plain reference test, not Unity's overloaded one.
            if (f.GetValue(c) != null) continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(c, Make(f.Name));
            else if (f.FieldType == typeof(Text)) f.SetValue(c, Text(f.Name));
            else if (f.FieldType == typeof(Button)) f.SetValue(c, Button(f.Name));
            else if (f.FieldType == typeof(AudioSource)) f.SetValue(c, Audio(f.Name));
        }
        // The same component is returned, so calls can be chained with AddComponent.
        return c;
    }

    // A wired, woken scene object holding a T (its Start runs in the next frame).
    static T Scene<T>() where T : Component
    {
        // The object is named after the component type.
        GameObject go = Make(typeof(T).Name);
        T c = Wire(go.AddComponent<T>());
        Wake(go);
        return c;
    }

    // A campaign level: the kept managers, the base (500 HP, 500 shield) and the GameManager, started.
    static GameManager Level(int mission = 1)
    {
        User(); Progress(); Techs();
        // The Base is woken before the GameManager so it exists when the manager's Start runs.
        GameObject b = Make("Base");
        b.AddComponent<Base>();
        Wake(b);
        GameObject go = Make("GameManager");
        GameManager gm = Wire(go.AddComponent<GameManager>());
        // Defaults to mission 1, so stars are recorded under E1M1 unless a test passes another
        // mission.
        gm.isCampaingLevel = true;
        gm.CampaingLevel = mission;
        Wake(go);
        // This frame runs the Start of the Base and the GameManager before the test acts.
        Engine.Frame();
        return gm;
    }

    // What the enemies' deaths add up during the level (EnemyAI: GoldToAdd += gold_paid; killCount++).
    static void Kills(int kills, float gold) { GameManager.killCount = kills; GameManager.GoldToAdd = gold; }

    userData.User01SaveData SavedUser() => Saved<userData.User01SaveData>("User01SaveData.json");
    LevelManager.PlayerProgress SavedProgress() => Saved<LevelManager.PlayerProgress>("PlayerProgress.json");
    /// <summary>
    /// Counts the active star objects, from 0 to 3.
    /// </summary>
    static int StarsShown(GameManager gm) => new[] { gm.Star1, gm.Star2, gm.Star3 }.Count(s => s.activeSelf);
    static string ActiveScene() => SceneManager.GetActiveScene().name;

    [Fact]
    public void LevelSelect_ShowsUnlockedMissionsStarsInsigniasAndSurvivalRecords()
    {
        // Only these fields are set; every other progress value serialises as 0.
        Write("PlayerProgress.json", JsonUtility.ToJson(new LevelManager.PlayerProgress
        { Episode1CurrentMission = 6, E1M1LevelStars = 3, E1M2LevelStars = 2, E1M1HordeComplete = 1, E1S1Waves = 12 }));
        Progress();
        GameObject go = Make("LevelSelect");
        ChequeoDeNiveles select = Wire(go.AddComponent<ChequeoDeNiveles>());
        // Without this flag the level select would not unlock missions from the progress.
        select.unlockMissions = true;
        Wake(go);
        Engine.Frame();

        // Current mission 6 opens buttons up to M7, one past it, and keeps M8 closed.
        Assert.True(select.E1M7ButtonGO.activeSelf);
        Assert.False(select.E1M8ButtonGO.activeSelf);
        // The survival button shows and can be pressed because E1S1Waves holds a record of 12.
        Assert.True(select.E1S1ButtonGO.activeSelf && select.E1S1Button.interactable);
        Assert.False(select.E1S2ButtonGO.activeSelf);
        // M1 was saved with 3 stars and M2 with 2; M3 has none, so its first star stays hidden.
        Assert.True(select.E1M1Star3.activeSelf);
        Assert.True(select.E1M2Star2.activeSelf);
        Assert.False(select.E1M2Star3.activeSelf);
        Assert.False(select.E1M3Star1.activeSelf);
        // The horde medal follows E1M1HordeComplete = 1; titan was left at 0.
        Assert.True(select.E1M1Horde.activeSelf);
        Assert.False(select.E1M1Titan.activeSelf);
        // The challenges of a mission under 3 stars are locked.
        Assert.True(select.E1M1HordeButton.interactable && select.E1M1TitanButton.interactable);
        Assert.False(select.E1M2HordeButton.interactable || select.E1M2TitanButton.interactable);
        // Records are shown as plain numbers; a missing record reads "0".
        Assert.Equal("12", select.SurvivalScore1.text);
        Assert.Equal("0", select.SurvivalScore2.text);

        // Progress made later shows at the next check (every 0.5 s).
        LevelManager.Instance.Episode1CurrentMission = 7;
        // 0.6 s covers at least one of the 0.5 s checks.
        Engine.Run(0.6f);
        Assert.True(select.E1M8ButtonGO.activeSelf);
        AssertNoErrors();
    }

    [Fact]
    public void LevelManager_LoadsSavesEachPartAndResets_OneKeptAcrossScenes()
    {
        Write("PlayerProgress.json", JsonUtility.ToJson(new LevelManager.PlayerProgress
        { Episode1CurrentMission = 2, E1M2LevelStars = 1, E1M3HordeComplete = 1, E1M3TitanComplete = 1, E1S2Waves = 7, SeActivoBossMap1 = true }));
        LevelManager lm = Progress();
        Assert.Equal(2, lm.Episode1CurrentMission);
        Assert.Equal(1, lm.E1M2LevelStars);
        Assert.Equal(1, lm.E1M3HordeComplete);
        Assert.Equal(1, lm.E1M3TitanComplete);
        Assert.Equal(7, lm.E1S2Waves);
        // The JSON field SeActivoBossMap1 loads into lm.seActivoBossMap1.
        Assert.True(lm.seActivoBossMap1);

        lm.Episode1CurrentMission = 5; lm.E1M10LevelStars = 3; lm.E1M10HordeComplete = 1;
        lm.E1M10TitanComplete = 1; lm.E1S1Waves = 9; lm.seActivoBossMap1 = false;
        lm.SaveStarsProgressDebug(); // saves the stars only
        LevelManager.PlayerProgress p = SavedProgress();
        Assert.Equal(3, p.E1M10LevelStars);
        // The stars-only save leaves the current mission at its loaded 2 and the horde flag at 0.
        Assert.Equal(2, p.Episode1CurrentMission);
        Assert.Equal(0, p.E1M10HordeComplete);

        // Each save call writes its own part, and values loaded earlier survive: E1M3Horde stays 1
        // and E1S2Waves stays 7.
        lm.SavePlayerProgressCampaing(); lm.SaveHordeProgress(); lm.SaveTitanProgress();
        lm.SaveSurvivalProgress(); lm.SaveTriggerEventsCampaing();
        p = SavedProgress();
        Assert.Equal(5, p.Episode1CurrentMission);
        Assert.Equal(1, p.E1M10HordeComplete);
        Assert.Equal(1, p.E1M10TitanComplete);
        Assert.Equal(1, p.E1M3HordeComplete);
        Assert.Equal(9, p.E1S1Waves);
        Assert.Equal(7, p.E1S2Waves);
        Assert.False(p.SeActivoBossMap1);

        // The reset zeroes and saves every value checked below.
        lm.resetPlayerProgress();
        p = SavedProgress();
        Assert.Equal(0, p.Episode1CurrentMission + p.E1M2LevelStars + p.E1M10LevelStars + p.E1M3HordeComplete
            + p.E1M10TitanComplete + p.E1S1Waves + p.E1S2Waves);

        // The next scene's LevelManager gives way to the kept one.
        SceneManager.LoadScene("LevelSelect");
        // One frame after the load, the new scene is in place before a second LevelManager is
        // created.
        Engine.Frame();
        // This second LevelManager meets the existing Instance and is destroyed by the next frame.
        LevelManager copy = Progress();
        Engine.Frame();
        // == null here is Unity's test for a destroyed object.
        Assert.True(lm != null);
        Assert.True(copy == null);
        Assert.Same(lm, LevelManager.Instance);
        AssertNoErrors();
    }

    [Fact]
    public void HomeKey_WinsCampaignLevel_SavesTechPointsGoldKillsAndMissionStars()
    {
        GameManager gm = Level(1);
        // With the flag off, neither the Home nor the End key ends the level.
        Debug.isDebugBuild = false; // a shipped build: the debug keys do nothing
        Engine.PressKey(KeyCode.Home); Engine.PressKey(KeyCode.End);
        Engine.Frame();
        Assert.False(gm.completeLevelUI.activeSelf || gm.gameOverUI.activeSelf);
        Debug.isDebugBuild = true;
        // 10 kills and 100 gold are earned before the win.
        Kills(10, 100f);
        Engine.PressKey(KeyCode.Home);
        Engine.Frame();

        Assert.True(gm.completeLevelUI.activeSelf);
        Assert.False(gm.gameOverUI.activeSelf);
        Assert.True(GameManager.GameIsOver);
        // The base is untouched at 500 HP, which is the 3-star band.
        Assert.Equal(3, StarsShown(gm));
        userData.User01SaveData saved = SavedUser();
        // From the 250 starting points: a 250 bonus for 3 stars plus 10 kills / 2 = 5, for 505.
        Assert.Equal(250f + 250f + 5f, saved.stars);     // 3-star bonus 250 + kills/2
        Assert.Equal(250f + 255f, saved.starsBank);
        // From the 300 starting gold: 100 earned.
        Assert.Equal(300f + 100f, saved.Gold);
        Assert.Equal(10, saved.killCount);
        Assert.Equal(3, LevelManager.Instance.E1M1LevelStars);
        Assert.Equal(3, SavedProgress().E1M1LevelStars);

        // Six seconds lets the counters on the win screen reach their totals: 100 gold, 255 tech
        // points and 10 kills.
        Engine.Run(6f); // the win screen counts up
        Assert.Equal("100", gm.GoldFinalTextWIN.text);
        Assert.Equal("255", gm.StarsFinalTextWIN.text);
        Assert.Equal("10", gm.killCountFinalTextWIN.text);
        AssertNoErrors();
    }

    [Fact]
    public void WinWithoutTechs_AddsTechPointsAndGoldUpToTheirCaps()
    {
        GameManager gm = Level();
        // Uncapped, 2000 kills would give 1000 tech points and 1000 gold.
        Kills(2000, 1000f);
        gm.WinLevel();
        userData.User01SaveData saved = SavedUser();
        // At 3 stars the points are capped at 550, bonus included.
        Assert.Equal(250f + 550f, saved.stars);  // 3 stars: tech points capped at 550
        Assert.Equal(300f + 450f, saved.Gold);   // and gold at 450
        Assert.Equal(2000, saved.killCount);
        AssertNoErrors();
    }

    [Fact]
    public void GoldMk1_SameKillsAddOnePointTwoTimesTheGold()
    {
        // Unlocks Goldmk1 in the file before Level() loads the techs.
        Write("TechUnlocks.json", Read("TechUnlocks.json").Replace("\"Goldmk1\":0", "\"Goldmk1\":1"));
        GameManager gm = Level();
        Assert.Equal(1, ChequeoDeMejorasCompradas.Instance.Goldmk1);
        Kills(10, 100f);
        gm.WinLevel();
        // The 100 earned gold becomes 100 × 1.2 = 120, checked to 3 decimals since the product is
        // a float.
        Assert.Equal(300f + 120f, SavedUser().Gold, 3);
        Assert.Equal(250f + 255f, SavedUser().stars);
        AssertNoErrors();
    }

    [Fact]
    public void StarsByBaseHP_Bands_AndTheBestStarsAreKept()
    {
        // One level is reused for every band, so the saved stars must keep the best result.
        GameManager gm = Level();
        // The bands: 475 and above give 3 stars, 460 and 251 give 2, and 250.5 and 1 give 1.
        foreach ((float hp, int stars) in new[] { (500f, 3), (475f, 3), (460f, 2), (251f, 2), (250.5f, 1), (1f, 1) })
        {
            // The stars are hidden again so only this win's stars are counted.
            gm.Star1.SetActive(false); gm.Star2.SetActive(false); gm.Star3.SetActive(false);
            // WinLevel sets GameIsOver, as the Home test asserts, so it is cleared before each
            // call.
            GameManager.GameIsOver = false;
            Base.BaseHP = hp;
            gm.WinLevel();
            Assert.True(stars == StarsShown(gm), $"BaseHP {hp}: {StarsShown(gm)} stars shown, {stars} expected");
        }
        // Later 2-star and 1-star wins do not lower the 3 stars saved first.
        Assert.Equal(3, SavedProgress().E1M1LevelStars);

        // Each band has its own tech point cap: 2 stars cap at 400, from just below 475.
        float before = SavedUser().stars;
        GameManager.GameIsOver = false;
        Base.BaseHP = 460f;
        // 2000 kills would give 1000 tech points, so the cap is what gets added.
        Kills(2000, 0f);
        gm.WinLevel();
        // At 460 HP the 2-star band applies, and it caps the points at 400.
        Assert.Equal(before + 400f, SavedUser().stars);
        AssertNoErrors();
    }

    [Fact]
    public void BaseHpReachingZero_LosesTheLevel_WithTheLoseCaps()
    {
        GameManager gm = Level();
        int closed = 0;
        // Counts the clicks the lose path makes on the deploy close button.
        gm.closeDeploy.onClick.AddListener(() => closed++);
        Base b = UnityEngine.Object.FindObjectOfType<Base>();
        Kills(1000, 1000f);
        // The first 500 damage only empties the 500 shield, so the base still stands.
        b.TakeDamageBase(500f); // the shield goes first
        Engine.Frame();
        Assert.False(gm.gameOverUI.activeSelf);
        // The second 500 brings the HP from 500 to 0 and loses the level.
        b.TakeDamageBase(500f);
        Engine.Frame();

        Assert.Equal(0f, Base.BaseHP);
        Assert.True(gm.gameOverUI.activeSelf);
        Assert.False(gm.completeLevelUI.activeSelf);
        Assert.True(GameManager.GameIsOver);
        // Losing clicks the deploy close button exactly once.
        Assert.Equal(1, closed);
        Assert.Equal(0, StarsShown(gm));
        userData.User01SaveData saved = SavedUser();
        // Losing caps the tech points at 200 even though 1000 kills would give 500.
        Assert.Equal(250f + 200f, saved.stars);
        // Losing caps the gold at 100 out of 1000 earned.
        Assert.Equal(300f + 100f, saved.Gold);
        Assert.Equal(0, SavedProgress().E1M1LevelStars);

        // WinLevel does nothing after the loss, so the complete screen stays hidden.
        gm.WinLevel(); // a lost level cannot be won
        Assert.False(gm.completeLevelUI.activeSelf);
        AssertNoErrors();
    }

    [Fact]
    public void CinematicWin_IsGrantedOnce_AndNotLostDuringTheCinematic()
    {
        GameManager gm = Level();
        // With the cinematic on, WinLevel first shows the cinematic object and only later the
        // complete screen.
        gm.CinematicEndingWIN = true;
        Kills(10, 100f);
        gm.WinLevel();
        // The second trigger is ignored, which the single 5-point award below confirms.
        gm.WinLevel(); // a second win trigger during the cinematic
        Assert.True(gm.CinematicEndingWinGO.activeSelf);
        Base.BaseHP = 0f; // and the base falls
        // 11 seconds lets the cinematic run out and the complete screen appear.
        Engine.Run(11f);
        Assert.True(gm.completeLevelUI.activeSelf);
        Assert.False(gm.gameOverUI.activeSelf);
        // 10 kills / 2 = 5, counted once; with the base at 0 HP no star bonus is added.
        Assert.Equal(250f + 5f, SavedUser().stars); // kills/2 once; no stars at base HP 0
        AssertNoErrors();
    }

    [Fact]
    public void EndKey_LosesAtFullBaseHP_WithoutStars_AndOnlyOnce()
    {
        GameManager gm = Level();
        Kills(10, 50f);
        // End loses the level even with the base at full HP.
        Engine.PressKey(KeyCode.End);
        Engine.Frame();
        Assert.True(gm.gameOverUI.activeSelf);
        Assert.Equal(0, StarsShown(gm));
        Assert.Equal(0, SavedProgress().E1M1LevelStars);
        // The second End comes after the game is over and adds nothing.
        Engine.PressKey(KeyCode.End); // again, the game being over
        Engine.Frame();
        userData.User01SaveData saved = SavedUser();
        // The totals match a single award: 5 points, 50 gold and 10 kills.
        Assert.Equal(250f + 5f, saved.stars); // kills/2, no star bonus
        Assert.Equal(300f + 50f, saved.Gold);
        Assert.Equal(10, saved.killCount);
        AssertNoErrors();
    }

    [Fact]
    public void ContinueButtons_SaveCampaignHordeAndTitanProgress()
    {
        // Registers the scenes that the continue buttons and menus can load.
        Engine.SetScenes("MainMenu", "LevelSelect", "Level03");
        GameManager gm = Level(3);
        // Winning mission 3 and continuing saves 3 as the current mission.
        gm.CONTINUEpasarMisionCampaing();
        Assert.Equal(3, SavedProgress().Episode1CurrentMission);
        // Mission 2 continued afterwards would write 2; the saved value stays at the furthest, 3.
        gm.CampaingLevel = 2; // replaying an older mission keeps the furthest one
        gm.CONTINUEpasarMisionCampaing();
        Assert.Equal(3, SavedProgress().Episode1CurrentMission);

        gm.isCampaingLevel = false;
        // Horde level 4 is saved as E1M4HordeComplete.
        gm.isHordeChallenge = true; gm.HordeLevel = 4;
        gm.CONTINUEpasarHorde();
        // isHordeChallenge stays true here, and E1M10HordeComplete staying 0 shows the titan
        // continue writes only its own titan entry.
        gm.isTitanChallenge = true; gm.TitanLevel = 10;
        gm.CONTINUEpasarTitan();
        LevelManager.PlayerProgress p = SavedProgress();
        Assert.Equal(1, p.E1M4HordeComplete);
        Assert.Equal(0, p.E1M4TitanComplete + p.E1M10HordeComplete + p.E1M3HordeComplete);
        Assert.Equal(1, p.E1M10TitanComplete);
        // The scene load takes effect on the next frame.
        Engine.Frame();
        Assert.Equal("LevelSelect", ActiveScene());
        Assert.Equal(1, LevelManager.Instance.E1M4HordeComplete);
        AssertNoErrors();
    }

    [Fact]
    public void UIStats_PlayerStats_RoundsSurvived_ShowMoneyBaseAndRounds()
    {
        // The Base starts at 500 HP with a 500 shield, which the text checks read.
        GameObject b = Make("Base");
        Base baseHP = b.AddComponent<Base>();
        Wake(b);
        PlayerStats stats = Scene<PlayerStats>();
        // Set after Scene() but before the frame, so the PlayerStats Start that runs in that frame
        // reads 650.
        stats.StartMoney = 650f;
        UIStats ui = Scene<UIStats>();
        Engine.Frame();
        // Money shows with a "$" in one text and bare in the other.
        Assert.Equal("$650", ui.moneyText.text);
        Assert.Equal("650", ui.moneyDisplayText.text);
        Assert.Equal("BASE HP:   500", ui.BaseHpText.text);
        Assert.Equal("0", ui.currentRound.text);

        // Fractions are cut rather than rounded: 123.9 shows as "$123".
        PlayerStats.Money = 123.9f;
        PlayerStats.Rounds = 3;
        // 120 damage comes off the 500 shield first, leaving 380 and the HP still at 500.
        baseHP.TakeDamageBase(120f);
        // 0.3 s lets the UI refresh the texts.
        Engine.Run(0.3f);
        Assert.Equal("$123", ui.moneyText.text);
        Assert.Equal("BASE SHIELDS:   380", ui.BaseShieldText.text);
        Assert.Equal("BASE HP:   500", ui.BaseHpText.text);
        Assert.Equal("3", ui.currentRound.text);

        // The rounds counter starts at "0" and counts up to PlayerStats.Rounds.
        GameObject end = Make("RoundsSurvived");
        RoundsSurvived rounds = Wire(end.AddComponent<RoundsSurvived>());
        Wake(end);
        Assert.Equal("0", rounds.roundsText.text);
        // By 1.5 s the count has reached 3.
        Engine.Run(1.5f);
        Assert.Equal("3", rounds.roundsText.text);
        AssertNoErrors();
    }

    [Fact]
    public void PauseMenus_PAndEscape_PauseAndResume_RetryAndMenuLoadScenes()
    {
        // Registers the scenes, and the load makes Level01 the active scene before the menus are
        // used.
        Engine.SetScenes("MainMenu", "LevelSelect", "Level01");
        SceneManager.LoadScene("Level01");
        Engine.Frame();
        PauseMenu pause = Scene<PauseMenu>();
        // P pauses by setting the time scale to 0 and pressing it again resumes at 1.
        Engine.PressKey(KeyCode.P);
        Engine.Frame();
        Assert.True(pause.UIPause.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Engine.PressKey(KeyCode.P);
        Engine.Frame();
        Assert.False(pause.UIPause.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        Engine.PressKey(KeyCode.P);
        Engine.Frame();
        // Retry while paused puts the time scale back to 1 and reloads the current scene.
        pause.Retry();
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("Level01", ActiveScene());

        pause = Scene<PauseMenu>();
        // Toggle pauses first, and Menu must still restore the time scale.
        pause.Toggle();
        // PauseMenu's Menu goes to LevelSelect, while the popup's Menu below goes to MainMenu.
        pause.Menu();
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("LevelSelect", ActiveScene());

        // The popup pause opens on Escape rather than on P.
        PauseGameWhenPOPUP popup = Scene<PauseGameWhenPOPUP>();
        Engine.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.True(popup.UIPause.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        popup.Menu();
        Engine.Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("MainMenu", ActiveScene());
        AssertNoErrors();
    }

    [Fact]
    public void EndMenus_GameOverAndCompleteLevel_RetryMenuContinue()
    {
        Engine.SetScenes("MainMenu", "LevelSelect", "Level01");
        SceneManager.LoadScene("Level01");
        Engine.Frame();
        // GameOver's Retry reloads the active level.
        Scene<GameOver>().Retry();
        Engine.Frame();
        Assert.Equal("Level01", ActiveScene());

        CompleteLevel complete = Scene<CompleteLevel>();
        // ContinueWIN records levelToUnlock in PlayerPrefs as "levelReached".
        complete.levelToUnlock = 3;
        complete.ContinueWIN();
        // A lower level won afterwards does not lower the stored 3.
        complete.levelToUnlock = 2; // an earlier level won again keeps the later one
        complete.ContinueWIN();
        Engine.Frame();
        Assert.Equal("LevelSelect", ActiveScene());
        Assert.Equal(3, PlayerPrefs.GetInt("levelReached"));

        // GameOver's Menu leads to MainMenu, and CompleteLevel's Continue leads to LevelSelect.
        Scene<GameOver>().Menu();
        Engine.Frame();
        Assert.Equal("MainMenu", ActiveScene());
        Scene<CompleteLevel>().Continue();
        Engine.Frame();
        Assert.Equal("LevelSelect", ActiveScene());
        AssertNoErrors();
    }

    [Fact]
    public void HardShortcutsOffAndTank_StaySaved_AfterWinAndOdinSave()
    {
        GameManager gm = Level();
        ShowStars menu = Scene<ShowStars>();
        // Hard is saved as difficulty level 3.
        menu.ChangeDifficultyHard();
        menu.OffShortcuts();
        shopArmory armory = Scene<shopArmory>();
        Engine.Frame();
        // The purchase counts only once saveArmoryPurchases writes it.
        armory.BuyTank();
        armory.saveArmoryPurchases();
        Assert.Equal(1, SavedUser().TankCount);

        Kills(10, 50f);
        gm.WinLevel();
        // The stars are saved again here, and the menu settings and tank count must survive this
        // save as well as the WinLevel save.
        userData.Instance.SaveToSTARS(); // what OdinUpgrades.SaveOdinUpgrades saves the stars with

        userData.User01SaveData saved = SavedUser();
        Assert.Equal(3, saved.DifficultyLevel);
        // After OffShortcuts, the saved shortcutsOn value is 1.
        Assert.Equal(1, saved.shortcutsOn);
        Assert.Equal(1, saved.TankCount);
        Assert.Equal("HARD", menu.DifficultLevelCurren.text);
        AssertNoErrors();
    }
}
