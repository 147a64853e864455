/*
 * Tests for the main menu, difficulty and shortcut settings, save data, level buttons and social
 * links. Each test seeds the JSON files in the temporary data folder before the managers that read
 * them are woken. It then builds scene objects with their fields wired while still inactive, wakes
 * them, and advances the engine by frames or by timed runs. Results are checked on the active
 * scene name, on UI text, on the static and instance fields of userData and LevelManager, and on
 * the JSON read back from disk. So a value seeded after a manager has loaded reaches it only
 * through an explicit reload.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Save = userData.User01SaveData;

// The main menu, difficulty and shortcuts, player save data, level loading, social links.
public class MenuTests : GameTest
{
    /// <summary>
    /// Name of the scene the engine treats as active, compared against the scene each button is
    /// expected to load.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Round-trips a JSON file through its data class: it reads the file, applies the change and
    /// writes the result back. Call it before the manager that reads the file is woken, or call
    /// that manager's reload afterwards.
    /// </summary>
    void Edit<T>(string file, Action<T> change)
    {
        T data = Saved<T>(file);
        change(data);
        Write(file, JsonUtility.ToJson(data));
    }

    static MenuBottonNavigation Menu()
    {
        // The menu is wired while inactive. OdinUI and TechUI come from Make, so both panels start
        // inactive and the open and close checks begin from a closed panel.
        GameObject go = Make("Menu");
        MenuBottonNavigation menu = go.AddComponent<MenuBottonNavigation>();
        menu.buttonClick = Audio("Click");
        menu.deployMenuUP = Audio("MenuUp");
        menu.deployMenuDown = Audio("MenuDown");
        menu.OdinUI = Make("OdinUI");
        menu.TechUI = Make("TechUI");
        Wake(go);
        // One frame runs before the menu is returned, so a test presses buttons on a menu that has
        // already been through a frame.
        Engine.Frame();
        return menu;
    }

    // A scene load requested now is not done at 0.3 s and is done by 0.6 s.
    static void AssertLoadsAfterHalfSecond(string scene)
    {
        // The first check needs the target to differ from the active scene beforehand; requesting
        // the scene already active would fail the NotEqual.
        Engine.Run(0.3f);
        Assert.NotEqual(scene, Scene);
        Engine.Run(0.3f);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void MainMenu_Buttons_LoadTheirScenes()
    {
        // Every scene the menu buttons reach is named here next to Main Menu.
        Engine.SetScenes("Main Menu", "LevelSelect", "Comic", "Kaiju Survival Alpha");

        MenuBottonNavigation menu = Menu();
        menu.NewGame();
        Assert.True(menu.buttonClick.isPlaying);
        // NewGame waits half a second before loading, while Survival and PLAY below switch scene
        // after a single frame.
        AssertLoadsAfterHalfSecond("Comic");

        // A new menu is built for each button, so each press acts on a freshly woken one.
        Menu().Selection();
        AssertLoadsAfterHalfSecond("LevelSelect");

        menu = Menu();
        menu.Survival();
        Assert.True(menu.buttonClick.isPlaying);
        Engine.Frame();
        Assert.Equal("Kaiju Survival Alpha", Scene);

        menu = Menu();
        menu.PLAY();
        Assert.True(menu.buttonClick.isPlaying);
        Engine.Frame();
        Assert.Equal("LevelSelect", Scene);
        AssertNoErrors();
    }

    [Fact]
    public void MainMenu_UpgradePanels_OpenAndCloseWithSounds_AndQuit()
    {
        MenuBottonNavigation menu = Menu();

        menu.UpgradeODINOn();
        Assert.True(menu.OdinUI.activeSelf);
        Assert.True(menu.deployMenuUP.isPlaying);
        menu.UpgradeODINOff();
        Assert.False(menu.OdinUI.activeSelf);
        Assert.True(menu.deployMenuDown.isPlaying);

        // Both sounds are stopped so the isPlaying checks below prove the tech panel calls played
        // them, rather than finding sounds left over from the ODIN panel.
        menu.deployMenuUP.Stop();
        menu.deployMenuDown.Stop();
        menu.UpgradeOn();
        Assert.True(menu.TechUI.activeSelf);
        Assert.True(menu.deployMenuUP.isPlaying);
        menu.UpgradeOff();
        Assert.False(menu.TechUI.activeSelf);
        Assert.True(menu.deployMenuDown.isPlaying);
        // Closing the tech panel must leave the ODIN panel closed as well.
        Assert.False(menu.OdinUI.activeSelf);

        // The quit is observed only through the captured log line.
        menu.quitApp();
        Assert.Contains("Log: Application.Quit", Logs);
    }

    [Fact]
    public void ShowStars_DifficultyAndShortcuts_AreSavedAndShown()
    {
        // Difficulty 0 and seven kills are written before userData loads. The checks below show
        // level 0 displayed as ERROR, while the shipped 250 stars and 300 gold appear unchanged.
        Edit<Save>("User01SaveData.json", s => { s.DifficultyLevel = 0; s.killCount = 7; });
        User();
        GameObject go = Make("ShowStars");
        ShowStars show = go.AddComponent<ShowStars>();
        show.starsText1 = Text("Stars1"); show.starsText2 = Text("Stars2");
        show.starsText3 = Text("Stars3"); show.starsText4 = Text("Stars4");
        show.GoldText1 = Text("Gold1"); show.GoldText2 = Text("Gold2");
        show.KaijusDead = Text("Kills"); show.DifficultLevelCurren = Text("Difficulty");
        Wake(go);
        Engine.Frame();
        Assert.Equal("250", show.starsText3.text);
        Assert.Equal("300", show.GoldText1.text);
        Assert.Equal("7", show.KaijusDead.text);
        Assert.Equal("ERROR", show.DifficultLevelCurren.text);

        (Action change, int level, string shown)[] cases =
        {
            (show.ChangeDifficultyHard, 3, "HARD"),
            (show.ChangeDifficultyEasy, 1, "EASY"),
            (show.ChangeDifficultyNormal, 2, "NORMAL"),
        };
        // Each case must both save its level and change the label. The order hard, easy, normal
        // makes every step differ from the previous one, so a change that did nothing would fail.
        foreach (var c in cases)
        {
            c.change();
            Engine.Frame();
            Assert.Equal(c.level, Saved<Save>("User01SaveData.json").DifficultyLevel);
            Assert.Equal(c.shown, show.DifficultLevelCurren.text);
        }

        // Off stores 1 and On stores 2, both in the static field and in the save file. The file
        // must still hold the stars and kills afterwards, so the writes keep the other fields.
        show.OffShortcuts();
        Assert.Equal(1, userData.shortcutsOn);
        Assert.Equal(1, Saved<Save>("User01SaveData.json").shortcutsOn);
        show.OnShortcuts();
        Assert.Equal(2, userData.shortcutsOn);
        Save saved = Saved<Save>("User01SaveData.json");
        Assert.Equal(2, saved.shortcutsOn);
        Assert.Equal(250f, saved.stars);
        Assert.Equal(7, saved.killCount);
        AssertNoErrors();
    }

    /// <summary>
    /// A woken object tagged shortcutBox, the tag GameMaster and Shop look for when shortcuts are
    /// off.
    /// </summary>
    GameObject Box(string name) => Wake(Make(name, "shortcutBox"));

    static Shop Shop()
    {
        // The four turret light objects come from Make and stay inactive.
        GameObject go = Make("Shop");
        Shop shop = go.AddComponent<Shop>();
        shop.SlowTurretLight = Make("WallLight"); shop.LaserTurretLight = Make("TeslaLight");
        shop.DamageTurretLight = Make("GrinderLight"); shop.AATurretPrefabLight = Make("AALight");
        Wake(go);
        return shop;
    }

    [Fact]
    public void ShortcutBoxes_ShopAndGameMaster_HideThemWhenShortcutsOff()
    {
        // Value 1 means shortcuts off.
        Edit<Save>("User01SaveData.json", s => s.shortcutsOn = 1);
        User();

        // The box has to exist before GameMaster is woken, because it is checked right after Wake
        // with no frame in between. The shop box below needs one frame before it is hidden.
        GameObject gmBox = Box("GMBox");
        GameObject gm = Make("GameMaster", "GM");
        gm.AddComponent<GameMaster>();
        Wake(gm);
        Assert.False(gmBox.activeSelf);

        GameObject shopBox = Box("ShopBox");
        Shop();
        Engine.Frame();
        Assert.False(shopBox.activeSelf);

        // A save without the setting (0) counts as on: the boxes stay.
        Edit<Save>("User01SaveData.json", s => s.shortcutsOn = 0);
        // LoadStats rereads the edited file. A stored 0 comes back as 2, so a save without the
        // setting behaves like shortcuts on.
        userData.Instance.LoadStats();
        Assert.Equal(2, userData.shortcutsOn);
        GameObject kept = Box("Kept");
        Shop();
        GameObject gm2 = Make("GameMaster2", "GM");
        gm2.AddComponent<GameMaster>();
        Wake(gm2);
        Engine.Frame();
        Assert.True(kept.activeSelf);
        AssertNoErrors();
    }

    [Fact]
    public void UserData_LoadsShippedData_AndOneInstanceIsKeptAcrossScenes()
    {
        // LevelSelect must be loadable for the scene change below.
        Engine.SetScenes("Main Menu", "LevelSelect");
        userData user = User();
        Engine.Frame();
        AssertNoErrors();
        // These values come from the shipped data files copied into the temporary folder.
        Assert.Same(user, userData.Instance);
        Assert.Equal(250f, userData.stars);
        Assert.Equal(300f, userData.Gold);
        Assert.Equal(2, userData.DifficultyLevel);
        Assert.Equal(2, userData.shortcutsOn);
        Assert.True(user.isFirstGame);
        Assert.Equal(350f, user.OdinDamage);
        Assert.Equal(3f, user.OdinFireRate);
        Assert.Equal(40f, user.OdinAmmo);
        Assert.Equal("KAPPA", user.mechsStats.ListaMechsStats[0].Nombre);
        Assert.Equal(125f, user.mechsStats.ListaMechsStats[0].Range);
        Assert.Equal(135f, user.mechsStatsDefault.ListaMechsStats[1].Range);

        SceneManager.LoadScene("LevelSelect");
        Engine.Frame();
        Assert.Equal("LevelSelect", Scene);
        // Unity's overloaded comparison is false for a destroyed object, so this proves the first
        // userData survived the scene load.
        Assert.True(user != null);
        userData second = User();
        Engine.Frame();
        // The second userData is destroyed, and the static Instance still points at the first.
        Assert.True(second == null);
        Assert.Same(user, userData.Instance);
    }

    [Fact]
    public void UserData_FlagsNewGameAndStars_AreWritten()
    {
        // Every field starts away from its new-game value so the reset below is visible.
        Edit<Save>("User01SaveData.json", s => { s.stars = 10; s.starsBank = 20; s.Gold = 5; s.levelsUnlock = 6; s.killCount = 90; s.TankCount = 3; s.DifficultyLevel = 3; });
        userData user = User();

        user.FirstGame();
        user.Boss1AnimaReady();
        user.Boss1AnimaDone();
        Save saved = Saved<Save>("User01SaveData.json");
        Assert.False(saved.isFirstGame);
        Assert.True(saved.isBoss1AnimaReady);
        Assert.True(saved.isBoss1AnimaDone);

        // SaveToSTARS writes the static stars and gold to the file but leaves starsBank at the
        // seeded 20.
        userData.stars = 999; userData.Gold = 55;
        user.SaveToSTARS();
        saved = Saved<Save>("User01SaveData.json");
        Assert.Equal(999f, saved.stars);
        Assert.Equal(55f, saved.Gold);
        Assert.Equal(20f, saved.starsBank);

        // ResetNewGame restores stars, bank, gold, unlocked levels and kills, and clears the three
        // flags. TankCount and DifficultyLevel keep their seeded 3.
        user.ResetNewGame();
        saved = Saved<Save>("User01SaveData.json");
        Assert.Equal((250f, 250f, 300f, 1, 0), (saved.stars, saved.starsBank, saved.Gold, saved.levelsUnlock, saved.killCount));
        Assert.False(saved.isBoss1AnimaReady || saved.isBoss1AnimaDone || saved.isFirstGame);
        Assert.Equal(3, saved.TankCount);
        Assert.Equal(3, saved.DifficultyLevel);
        AssertNoErrors();
    }

    [Fact]
    public void UserData_EmptyMechStats_FallBackToDefault_AndReloadReadsTheFile()
    {
        // An empty stats file makes userData use the default mech stats, 125 range for the first
        // mech, and write them back to the file.
        Write("MechsStats.json", "");
        userData user = User();
        Assert.Equal(125f, user.mechsStats.ListaMechsStats[0].Range);
        Assert.Equal(125f, Saved<ListMechStats>("MechsStats.json").ListaMechsStats[0].Range);

        // A change on disk is not seen by the loaded userData until ReloadMechStats rereads the
        // file.
        Edit<ListMechStats>("MechsStats.json", m => { m.ListaMechsStats[0].Range = 150; m.ListaMechsStats[0].RangeLevel = 1; });
        Assert.Equal(125f, user.mechsStats.ListaMechsStats[0].Range);
        user.ReloadMechStats();
        Assert.Equal(150f, user.mechsStats.ListaMechsStats[0].Range);
        Assert.Equal(1, user.mechsStats.ListaMechsStats[0].RangeLevel);
        AssertNoErrors();
    }

    [Fact]
    public void LevelSelector_EachButton_LoadsItsSceneAfterHalfSecond()
    {
        (Action<LevelSelector> press, string scene)[] buttons =
        {
            (s => s.tutorial(), "STAGE 0.0 Tutorial"),
            (s => s.STAGE1TheForest(), "STAGE 1.1 The Forest"),
            (s => s.STAGE2TheBeach(), "STAGE 1.2 The Beach"),
            (s => s.STAGE3PokioLimits(), "STAGE 1.3 Pokio Limits"),
            (s => s.STAGE4PokioHouseholds(), "STAGE 1.4 Pokio Households"),
            (s => s.STAGE5PokioHarbo(), "STAGE 1.5 Pokio Harbor"),
            (s => s.STAGE6SkyWorldPlaz(), "STAGE 1.6 SkyWorld Plaza"),
            (s => s.STAGE7TheBridge(), "STAGE 1.7 The Bridge"),
            (s => s.STAGE8EnterHell(), "STAGE 1.8 Enter Hell"),
            (s => s.STAGE9HellonEarth(), "STAGE 1.9 Hell on Earth"),
            (s => s.STAGE10TheFinalBattle(), "STAGE 1.10 The Final Battle"),
            (s => s.STAGE10TheFinalBattleB(), "STAGE 1.10 The Final Battle nacho"),
            (s => s.Survival(), "Kaiju Survival 1"),
            (s => s.Survival2(), "Kaiju Survival 2"),
        };
        // Stage names pair by index with the horde and titan buttons. For index 0, E1M1Horde is
        // expected to load "STAGE 1.1 The Forest Horde Challenge".
        string[] stages = { "1.1 The Forest", "1.2 The Beach", "1.3 Pokio Limits", "1.4 Pokio Households", "1.5 Pokio Harbor",
            "1.6 SkyWorld Plaza", "1.7 The Bridge", "1.8 Enter Hell", "1.9 Hell on Earth" };
        Action<LevelSelector>[] hordes = { s => s.E1M1Horde(), s => s.E1M2Horde(), s => s.E1M3Horde(), s => s.E1M4Horde(),
            s => s.E1M5Horde(), s => s.E1M6Horde(), s => s.E1M7Horde(), s => s.E1M8Horde(), s => s.E1M9Horde() };
        Action<LevelSelector>[] titans = { s => s.E1M1Titan(), s => s.E1M2Titan(), s => s.E1M3Titan(), s => s.E1M4Titan(),
            s => s.E1M5Titan(), s => s.E1M6Titan(), s => s.E1M7Titan(), s => s.E1M8Titan(), s => s.E1M9Titan() };
        // Fourteen named buttons, nine horde, nine titan and the menu button give 33 presses.
        buttons = buttons
            .Concat(stages.Select((stage, i) => (hordes[i], "STAGE " + stage + " Horde Challenge")))
            .Concat(stages.Select((stage, i) => (titans[i], "STAGE " + stage + " Titan Challenge")))
            .Append((s => s.Menu(), "Main Menu")).ToArray();
        // Distinct drops repeated names so each scene is listed once.
        Engine.SetScenes(new[] { "Main Menu", "LevelSelect" }.Concat(buttons.Select(b => b.scene).Distinct()).ToArray());
        // Starting in LevelSelect keeps the first target different from the active scene;
        // consecutive targets in the list also differ.
        SceneManager.LoadScene("LevelSelect");
        Engine.Frame();

        foreach (var button in buttons)
        {
            // A new selector is added and run for one frame after each load, before its button is
            // pressed.
            LevelSelector selector = Add<LevelSelector>("LevelSelector");
            Engine.Frame();
            button.press(selector);
            AssertLoadsAfterHalfSecond(button.scene);
        }
        AssertNoErrors();
    }

    [Fact]
    public void LevelSelector_Reset_ClearsPrefs_AndProgressReset_RestoresANewGame()
    {
        // Progress, save and ODIN files are all seeded away from a new game so each reset can be
        // seen. The progress counters start at 4, 3, 1, 1 and 12.
        Edit<LevelManager.PlayerProgress>("PlayerProgress.json", p => { p.Episode1CurrentMission = 4; p.E1M1LevelStars = 3; p.E1M2HordeComplete = 1; p.E1M3TitanComplete = 1; p.E1S1Waves = 12; p.SeActivoBossMap1 = true; });
        Edit<Save>("User01SaveData.json", s => { s.stars = 900; s.Gold = 40; s.killCount = 12; s.isFirstGame = true; s.levelsUnlock = 5; });
        Edit<userData.OdinStats>("OdinStats.json", o => { o.OdinDamage = 500; o.OdinFireRate = 5; o.OdinMaxAmmo = 60; o.OdinDamageLevel = 2; o.OdinFireRateLevel = 1; o.OdinMaxAmmoLevel = 1; });
        userData user = User();
        Progress();
        LevelSelector selector = Add<LevelSelector>("LevelSelector");
        Engine.Frame();

        // Reset only clears the levelReached preference; the full reset comes from
        // PlayerProgressCallReset.
        PlayerPrefs.SetInt("levelReached", 5);
        selector.Reset();
        Assert.Equal(0, PlayerPrefs.GetInt("levelReached"));

        selector.PlayerProgressCallReset();
        LevelManager.PlayerProgress progress = Saved<LevelManager.PlayerProgress>("PlayerProgress.json");
        // With the seeded 4, 3, 1, 1 and 12 the sum was 21, and it must come back to 0.
        Assert.Equal(0, progress.Episode1CurrentMission + progress.E1M1LevelStars + progress.E1M2HordeComplete + progress.E1M3TitanComplete + progress.E1S1Waves);
        Assert.False(progress.SeActivoBossMap1);
        Save saved = Saved<Save>("User01SaveData.json");
        Assert.Equal((250f, 300f, 1, false), (saved.stars, saved.Gold, saved.levelsUnlock, saved.isFirstGame));
        Assert.Equal((350f, 3f, 40f), (user.OdinDamage, user.OdinFireRate, user.OdinAmmo));
        Assert.Equal(0, user.OdinDamageLevel + user.OdinFireRateLevel + user.OdinMaxAmmoLevel);
        // The kept LevelManager and userData hold the new game too (the level select shows mission 1 only),
        // and ODIN's reset is saved.
        LevelManager lm = LevelManager.Instance;
        // The live LevelManager and userData statics must match the files, not only the disk.
        Assert.Equal(0, lm.Episode1CurrentMission + lm.E1M1LevelStars + lm.E1M2HordeComplete + lm.E1M3TitanComplete + lm.E1S1Waves);
        Assert.Equal((250f, 300f, 0f), (userData.stars, userData.Gold, userData.killCount));
        userData.OdinStats odin = Saved<userData.OdinStats>("OdinStats.json");
        Assert.Equal((350f, 0), (odin.OdinDamage, odin.OdinDamageLevel + odin.OdinFireRateLevel + odin.OdinMaxAmmoLevel));
        AssertNoErrors();
    }

    [Fact]
    public void SocialMedia_OpensEachPage()
    {
        socialMedia links = Add<socialMedia>("Social");
        links.IndieGogo(); links.Facebook(); links.Web(); links.Instagram(); links.YouTube(); links.Patreon();
        // The six captured OpenURL lines are matched by index to the order the calls were made.
        string[] opened = Logs.Where(l => l.StartsWith("Log: Application.OpenURL: ")).ToArray();
        Assert.Equal(6, opened.Length);
        string[] sites = { "indiegogo.com", "facebook.com", "studio.example", "instagram.com", "youtube.com", "patreon.com" };
        for (int i = 0; i < sites.Length; i++)
            Assert.Contains(sites[i], opened[i]);
    }
}
