/*
 * Checks the Odin, mech, tech tree and armory upgrade panels against prices, levels, sounds,
 * button and light states, and the JSON files they save. Panel builds any panel by reflection,
 * giving each GameObject, Button, Text, AudioSource or Image field a woken object of its own with
 * buttons locked; it then runs an optional setup and wakes the panel. Most tests call User first,
 * and the tech tree tests also call Techs. They then drive the panel's public methods or button
 * clicks and read userData, the static stat lists, ChequeoDeMejorasCompradas.Instance or the saved
 * files through Saved.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The upgrade menus (Odin, mechs, tech tree, armory) as their scenes wire them.
public class UpgradeTests : GameTest
{
    // A panel holding a T whose inspector fields (buttons, texts, sounds, images, objects) each get a
    // woken object of their own (objects carry an Image and a SpriteRenderer, the lights and level boxes).
    // Buttons start locked, as the tech tree's are in the inspector. setup runs before Awake.
    static T Panel<T>(Action<T> setup = null) where T : Component
    {
        GameObject go = Make(typeof(T).Name);
        T panel = go.AddComponent<T>();
        // Only public instance fields are filled; fields of any other type stay unassigned unless
        // setup sets them.
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (type != typeof(GameObject) && type != typeof(Button) && type != typeof(Text)
                && type != typeof(AudioSource) && type != typeof(Image)) continue;
            GameObject part = Make(field.Name);
            // A GameObject field gets both an Image and a SpriteRenderer, so Lit and Light can
            // each read their component whatever the panel uses the object for. Every other field
            // gets a component of its own type.
            Component c = type == typeof(GameObject) ? part.AddComponent<Image>() : part.AddComponent(type);
            if (type == typeof(GameObject)) part.AddComponent<SpriteRenderer>();
            // Buttons start non-interactable, so a button found interactable later must have been
            // unlocked by the panel.
            if (c is Button button) button.interactable = false;
            Wake(part);
            // A GameObject field receives the object itself; every other field receives the added
            // component.
            field.SetValue(panel, type == typeof(GameObject) ? part : (object)c);
        }
        // setup runs before Wake(go), so whatever it changes is already in place when the panel
        // wakes.
        setup?.Invoke(panel);
        Wake(go);
        return panel;
    }

    /// <summary>
    /// A level box counts as lit when its SpriteRenderer is enabled; Light does the same for a tech
    /// light's Image.
    /// </summary>
    static bool Lit(GameObject box) => box.GetComponent<SpriteRenderer>().enabled;
    static bool Light(GameObject luz) => luz.GetComponent<Image>().enabled;
    userData.User01SaveData SavedUser() => Saved<userData.User01SaveData>("User01SaveData.json");

    static OdinUpgrades OdinPanel() => Panel<OdinUpgrades>(o =>
    {
        // These are the Odin first-level prices: damage 200, fire rate 175, ammo 100. Later levels
        // cost more, as the second test shows.
        o.OdinDamagePrice = 200; o.OdinFireRatePrice = 175; o.OdinAmmoPrice = 100;
    });

    // ---- Odin upgrades -------------------------------------------------------------------------------

    [Fact]
    public void OdinUpgrades_BuyDamageAndSave_WritesOdinStatsStarsAndGivesWeaponTheStats()
    {
        User();
        GameObject odinMech = Make("ODIN");
        // The weapon is woken in menu mode and started before the panel exists, and it is later
        // expected to report the saved Odin stats.
        Weapon weapon = odinMech.AddComponent<Weapon>();
        weapon.esMenu = true;
        Wake(odinMech);
        weapon.StartWeapon();
        OdinUpgrades odin = OdinPanel();
        Engine.Frame();

        // The listener is wired by hand, so the purchase goes through the button's onClick.
        odin.OdinDamageButton.onClick.AddListener(odin.UpgradeDamageOne);
        odin.OdinDamageButton.onClick.Invoke();
        Engine.Frame();

        // Worked purchase: 250 stars minus the 200 damage price leaves 50. The damage level
        // becomes 1, the next price text reads "$ 300" and only the first damage box is lit.
        Assert.Equal(50f, userData.stars);
        Assert.Equal(1, userData.Instance.OdinDamageLevel);
        Assert.True(odin.upgradeComplete.isPlaying);
        Assert.Equal("$ 300", odin.OdinDamagePriceText.text);
        Assert.True(Lit(odin.OdinDamageImageL1));
        Assert.False(Lit(odin.OdinDamageImageL2));

        // Saving writes OdinStats.json with damage 500 (350 base plus 150 for level 1) and fire
        // rate 3, and writes the stars to User01SaveData.json. The weapon is expected to pick up
        // damage 500 and max ammo 40.
        odin.SaveOdinUpgrades();

        userData.OdinStats saved = Saved<userData.OdinStats>("OdinStats.json");
        Assert.Equal(500f, saved.OdinDamage);
        Assert.Equal(1, saved.OdinDamageLevel);
        Assert.Equal(3f, saved.OdinFireRate);
        Assert.Equal(50f, SavedUser().stars);
        Assert.Equal(500f, weapon.OdinDamage);
        Assert.Equal(40f, weapon.OdinMaxAmmo);
        AssertNoErrors();
    }

    [Fact]
    public void OdinUpgrades_PricesByLevel_MaxLevel3_NotEnoughStars_AndResetRefunds()
    {
        User();
        OdinUpgrades odin = OdinPanel();
        Engine.Frame();

        // With 100 stars, the 200-star damage upgrade is refused: the not-money sound plays and
        // neither the level nor the stars change.
        userData.stars = 100;
        odin.UpgradeDamageOne();
        Assert.True(odin.notMonetSound.isPlaying);
        Assert.Equal(0, userData.Instance.OdinDamageLevel);
        Assert.Equal(100f, userData.stars);

        odin.notMonetSound.Stop();
        userData.stars = 5000;
        // Three rounds of all three upgrades cost 1000, 1075 and 650 by the per-level prices
        // listed below, leaving 2275 stars. At level 3, damage is 800 (350 + 3 x 150), fire rate
        // is 6 (3 plus 1 per level) and ammo is 190 (40 + 3 x 50).
        for (int i = 0; i < 3; i++) { odin.UpgradeDamageOne(); odin.UpgradeFireRateOne(); odin.UpgradeAmmo(); }
        Assert.False(odin.notMonetSound.isPlaying);
        // damage 200+300+500, fire rate 175+350+550, ammo 100+200+350
        Assert.Equal(5000f - 1000 - 1075 - 650, userData.stars);
        Assert.Equal(350f + 3 * 150, userData.Instance.OdinDamage);
        Assert.Equal(6f, userData.Instance.OdinFireRate);
        Assert.Equal(190f, userData.Instance.OdinAmmo);

        // A fourth upgrade at level 3 is refused with the not-money sound even though 2275 stars
        // would cover it. Each stat caps at 3, for nine levels in total.
        odin.UpgradeDamageOne(); odin.UpgradeFireRateOne(); odin.UpgradeAmmo();
        Assert.True(odin.notMonetSound.isPlaying);
        Assert.Equal(9, userData.Instance.OdinDamageLevel + userData.Instance.OdinFireRateLevel + userData.Instance.OdinMaxAmmoLevel);
        Assert.Equal(2275f, userData.stars);

        // Button and box states are refreshed on the next frame: all three buttons lock and every
        // level-3 box lights.
        Engine.Frame();
        Assert.False(odin.OdinDamageButton.interactable);
        Assert.False(odin.OdinFireRateButton.interactable);
        Assert.False(odin.OdinAmmoButton.interactable);
        Assert.True(Lit(odin.OdinFireRateImageL3) && Lit(odin.OdinAmmoImageL3) && Lit(odin.OdinDamageImageL3));

        resetOdinStats reset = Add<resetOdinStats>();
        Engine.Frame();
        // Reset refunds each stat's first-level price once per level bought: 3 x 200 + 3 x 175 + 3
        // x 100 = 1425. Levels and stats return to their starting values, the first box goes dark
        // and the damage button unlocks a frame later.
        reset.ResetOdinStats();
        Engine.Frame();

        Assert.Equal(2275f + 3 * 200 + 3 * 175 + 3 * 100, userData.stars);
        Assert.Equal(0, userData.Instance.OdinDamageLevel + userData.Instance.OdinFireRateLevel + userData.Instance.OdinMaxAmmoLevel);
        Assert.Equal(350f, userData.Instance.OdinDamage);
        Assert.Equal(3f, userData.Instance.OdinFireRate);
        Assert.Equal(40f, userData.Instance.OdinAmmo);
        Assert.True(odin.OdinDamageButton.interactable);
        Assert.False(Lit(odin.OdinDamageImageL1));
        AssertNoErrors();
    }

    // ---- Mech upgrades -------------------------------------------------------------------------------

    [Fact]
    public void MechsUpgrades_UpgradeAndSave_WritesMechsStatsGold_BoxesShow_AndTurretReadsThem()
    {
        User();
        // items starts with MenuMech hidden until ActivateItems is called.
        MechsUpgrades mechs = Panel<MechsUpgrades>();
        SetActiveItems items = Panel<SetActiveItems>();
        Engine.Frame();
        Assert.False(items.MenuMech.activeSelf);

        items.ActivateItems();
        // KAPPA is selected before upgrading. Each mech upgrade costs 100 gold, so two upgrades
        // take 300 down to 100. KAPPA's range goes from 125 to 150 and its ammo to 20, and
        // SaveUpgrades writes them at index 0 of MechsStats.json.
        mechs.SetSelectedMech("KAPPA");
        mechs.UpgradeRangeMech();
        mechs.UpgradeAmmoMech();
        mechs.SaveUpgrades();

        Assert.True(items.MenuMech.activeSelf);
        Assert.True(mechs.buyUpgrade.isPlaying);
        MechStats kappa = Saved<ListMechStats>("MechsStats.json").ListaMechsStats[0];
        Assert.Equal("KAPPA", kappa.Nombre);
        Assert.Equal(150f, kappa.Range);
        Assert.Equal(1, kappa.RangeLevel);
        Assert.Equal(20f, kappa.MaxAmmo);
        Assert.Equal(1, kappa.MaxAmmoLevel);
        Assert.Equal(100f, SavedUser().Gold);

        // The order matters: boxes are cleared, the selected mech's max levels are computed, and
        // the level boxes are lit from them. Only RangeL1 and AmmoL1 light, and the range button
        // stays open below level 3.
        items.DeactivateAllBoxes();
        mechs.UpdateMaxLevelsForBoxes();
        items.UpdateUpgradeLevelBoxes();
        Assert.True(Lit(items.RangeImageL1) && Lit(items.AmmoImageL1));
        Assert.False(Lit(items.RangeImageL2) || Lit(items.FireRateImageL1) || Lit(items.DamageImageL1));
        Assert.True(items.RangeButton.interactable);

        // A turret named KAPPA is expected to read its stats by that name when it wakes, getting
        // the upgraded 150 and 20 and the untouched fire rate 5.
        GameObject mech = Make("KAPPA");
        Turret turret = mech.AddComponent<Turret>();
        turret.Nombre = "KAPPA";
        Wake(mech);
        Assert.Equal(150f, turret.range);
        Assert.Equal(20f, turret.maxAmmo);
        Assert.Equal(5f, turret.fireRate);
        AssertNoErrors();
    }

    [Fact]
    public void MechsUpgrades_NotEnoughGold_MaxLevel3_PerMechRules_AndResetRefundsGold()
    {
        User();
        MechsUpgrades mechs = Panel<MechsUpgrades>();
        SetActiveItems items = Panel<SetActiveItems>();
        Engine.Frame();

        // 50 gold is below the 100-gold price, so the damage upgrade is refused.
        userData.Gold = 50;
        mechs.SetSelectedMech("KAPPA");
        mechs.UpgradeDamageMech();
        Assert.True(mechs.notMonetSound.isPlaying);
        Assert.Equal(0, MechsUpgrades.mechsStats.ListaMechsStats[0].DamageLevel);

        mechs.notMonetSound.Stop();
        userData.Gold = 1000;
        // Three range upgrades cost 300 (1000 down to 700) and raise range from 125 to 200 in
        // steps of 25; the fourth is refused at level 3.
        for (int i = 0; i < 3; i++) mechs.UpgradeRangeMech();
        Assert.False(mechs.notMonetSound.isPlaying);
        mechs.UpgradeRangeMech();
        Assert.True(mechs.notMonetSound.isPlaying);
        MechStats kappa = MechsUpgrades.mechsStats.ListaMechsStats[0];
        Assert.Equal(3, kappa.RangeLevel);
        Assert.Equal(200f, kappa.Range);
        Assert.Equal(700f, userData.Gold);

        // At level 3 the range button locks while the fire rate button stays open.
        mechs.UpdateMaxLevelsForBoxes();
        items.UpdateUpgradeLevelBoxes();
        Assert.False(items.RangeButton.interactable);
        Assert.True(items.FireRateButton.interactable);
        Assert.True(Lit(items.RangeImageL3));

        // KAPPA fires faster, ABRAXAS reloads faster
        mechs.UpgradeFireRateMech();
        mechs.SetSelectedMech("ABRAXAS");
        // Each fire rate upgrade costs 100, leaving 500 gold. KAPPA's fire rate goes from 5 to 6,
        // while ABRAXAS ends with fire rate 8 and its reload time cut from 2 to 1.7.
        mechs.UpgradeFireRateMech();
        MechStats abraxas = MechsUpgrades.mechsStats.ListaMechsStats[1];
        Assert.Equal(6f, kappa.FireRate);
        Assert.Equal(8f, abraxas.FireRate);
        Assert.Equal(1.7f, abraxas.ReloadTime, 3);
        Assert.Equal(1, abraxas.FireRateLevel);
        Assert.Equal(500f, userData.Gold);

        // Reset refunds the 500 gold spent on five upgrades, returning to 1000, and leaves stars
        // at 250. It saves KAPPA's range back to 125 at level 0 and restores ABRAXAS's reload time
        // of 2 in userData's copy of the stats.
        mechs.ResetMechUpgrades();

        Assert.Equal(1000f, userData.Gold);
        Assert.Equal(250f, userData.stars);
        Assert.Equal(125f, Saved<ListMechStats>("MechsStats.json").ListaMechsStats[0].Range);
        Assert.Equal(0, MechsUpgrades.mechsStats.ListaMechsStats[0].RangeLevel);
        Assert.Equal(2f, userData.Instance.mechsStats.ListaMechsStats[1].ReloadTime);
        AssertNoErrors();
    }

    [Fact]
    public void UpgradeSelectionMechs_SelectShowsDescriptionAndInstall_DeselectHidesDescription()
    {
        // setup hides these four parts before Awake, so the test sees OnSelect show them.
        UpgradeSelectionMechs selection = Panel<UpgradeSelectionMechs>(s =>
        {
            s.descripcionTitle.gameObject.SetActive(false);
            s.descripcionTech.gameObject.SetActive(false);
            s.InstallUpgrade.gameObject.SetActive(false);
            s.SelectedUpgrade.gameObject.SetActive(false);
        });

        selection.OnSelect(new BaseEventData());

        Assert.True(selection.descripcionTitle.gameObject.activeSelf);
        Assert.True(selection.descripcionTech.gameObject.activeSelf);
        Assert.True(selection.InstallUpgrade.gameObject.activeSelf);
        Assert.True(selection.SelectedUpgrade.gameObject.activeSelf);
        // Selecting also hides the other upgrades' selection markers.
        Assert.False(selection.UnselectedUpgrade1.gameObject.activeSelf);
        Assert.False(selection.UnselectedUpgrade3.gameObject.activeSelf);

        // Deselecting hides the description but leaves the install button visible.
        selection.OnDeselect(new BaseEventData());

        Assert.False(selection.descripcionTitle.gameObject.activeSelf);
        Assert.False(selection.descripcionTech.gameObject.activeSelf);
        Assert.True(selection.InstallUpgrade.gameObject.activeSelf);
    }

    // ---- Tech tree -----------------------------------------------------------------------------------

    [Fact]
    public void TechTree_UnlockAndSave_WritesTechUnlocksAndStars_AndHandsTechsToPlay()
    {
        User();
        Techs();
        TechTreeUnlocks tree = Panel<TechTreeUnlocks>();
        // The second of running lets the tree fill its price texts; Gold mk1 reads "$ 3".
        Engine.Run(1f);
        Assert.Equal("$ 3", tree.Goldmk1PriceText.text);

        // onClick.Invoke calls listeners even on a locked button. Shield mk1 is bought first
        // because it opens Gold mk1 (see the rules test). Together the two unlocks cost 6 of 250
        // stars, leaving 244.
        tree.ShieldRegenmk1ButtonBuy.onClick.AddListener(tree.UnlockSHIELDmk1);
        tree.ShieldRegenmk1ButtonBuy.onClick.Invoke();
        tree.Goldmk1ButtonBuy.onClick.AddListener(tree.UnlockGOLDmk1);
        tree.Goldmk1ButtonBuy.onClick.Invoke();

        Assert.Equal(244f, userData.stars);
        // Gold mk1's buy button object is hidden after purchase, and the lights of both bought
        // techs turn on.
        Assert.False(tree.Goldmk1ButtonBuy.gameObject.activeSelf);
        Assert.True(Light(tree.Goldmk1Luz) && Light(tree.ShieldRegenmk1Luz));
        Assert.True(tree.upgradeComplete.isPlaying);

        // Saving writes TechUnlocks.json with 1 for each owned tech and 0 for the rest, writes the
        // stars, and updates ChequeoDeMejorasCompradas.Instance for play.
        tree.SaveTechUpgrades();

        TechTreeUnlocks.TechUnlocks saved = Saved<TechTreeUnlocks.TechUnlocks>("TechUnlocks.json");
        Assert.Equal(1, saved.ShieldRegenmk1);
        Assert.Equal(1, saved.Goldmk1);
        Assert.Equal(0, saved.LABmk1);
        Assert.Equal(244f, SavedUser().stars);
        Assert.Equal(1, ChequeoDeMejorasCompradas.Instance.Goldmk1);
        Assert.Equal(0, ChequeoDeMejorasCompradas.Instance.LABmk1);
        AssertNoErrors();
    }

    [Fact]
    public void TechTree_UnlockRules_OpenNextTechs_AndNotEnoughStarsUnlocksNothing()
    {
        User();
        Techs();
        TechTreeUnlocks tree = Panel<TechTreeUnlocks>();
        // Only Tesla Coil mk1 and Shield mk1 start open; the techs that follow them stay locked.
        Assert.True(tree.teslaCoilmk1Button.interactable);
        Assert.True(tree.ShieldRegenmk1Button.interactable);
        Assert.False(tree.TankMk1Button.interactable || tree.Goldmk1Button.interactable);

        // 2 stars cannot pay for Tesla Coil mk1, so nothing changes: no unlock, no stars spent, no
        // neighbours opened and no light.
        userData.stars = 2;
        tree.UnlockTeslaCoilmk1();
        Assert.True(tree.notMonetSound.isPlaying);
        Assert.Equal(0, tree.teslaCoilmk1);
        Assert.Equal(2f, userData.stars);
        Assert.False(tree.TankMk1Button.interactable);
        Assert.False(Light(tree.teslaCoilmk1Luz));

        userData.stars = 100;
        // Unlocking Tesla Coil mk1 locks its own button and opens Tank mk1, AA and Grinder, but
        // not Drones mk1.
        tree.UnlockTeslaCoilmk1();
        Assert.False(tree.teslaCoilmk1Button.interactable);
        Assert.True(tree.TankMk1Button.interactable && tree.AAButton.interactable && tree.GrinderButton.interactable);
        Assert.False(tree.DronesMk1Button.interactable);

        // Shield mk1 opens Gold mk1 and LAB mk1, and LAB mk1 in turn opens ONU Bounty mk1.
        tree.UnlockSHIELDmk1();
        Assert.True(tree.Goldmk1Button.interactable && tree.LABmk1Button.interactable);
        Assert.False(tree.ONUBountymk1Button.interactable);
        tree.UnlockLABmk1();
        Assert.False(tree.LABmk1Button.interactable);
        Assert.True(tree.ONUBountymk1Button.interactable);

        Assert.False(tree.Goldmk2Button.interactable);
        // Shield mk2 opens Gold mk2 while its own button locks. The four unlocks cost 12 stars in
        // all, taking 100 down to 88.
        tree.UnlockSHIELDmk2();
        Assert.True(tree.Goldmk2Button.interactable);
        Assert.False(tree.ShieldRegenmk2Button.interactable);
        Assert.Equal(88f, userData.stars);
        AssertNoErrors();
    }

    [Fact]
    public void TechTree_LoadsSavedTechsLights_AndResetClearsThemForTheNextSave()
    {
        // The saved file lists only two techs; the test expects every tech not listed to load as
        // not owned.
        Write("TechUnlocks.json", "{\"ShieldRegenmk1\":1,\"Goldmk1\":1}");
        User();
        Techs();
        TechTreeUnlocks tree = Panel<TechTreeUnlocks>();

        // The loaded techs light up and their buttons lock, while LAB mk1 and ONU Bounty mk1 are
        // open.
        Assert.True(Light(tree.Goldmk1Luz) && Light(tree.ShieldRegenmk1Luz));
        Assert.False(Light(tree.LABmk1Luz));
        Assert.False(tree.Goldmk1Button.interactable || tree.ShieldRegenmk1Button.interactable);
        Assert.True(tree.LABmk1Button.interactable && tree.ONUBountymk1Button.interactable);
        Assert.Equal(1, ChequeoDeMejorasCompradas.Instance.Goldmk1);

        // Owned techs stay locked, though later techs reopen their neighbours.
        Write("TechUnlocks.json", "{\"teslaCoilmk1\":1,\"AAmk1\":1,\"ShieldRegenmk2\":1,\"WallShieldRegenmk1\":1,\"GoldCapacitymk2\":1,\"AbilitesRechargeTimeMk2\":1}");
        // A second tree is built from the new file. After 0.6 s, no owned tech's button has been
        // reopened by its owned neighbours.
        TechTreeUnlocks owned = Panel<TechTreeUnlocks>();
        Engine.Run(0.6f);
        Assert.False(owned.AAButton.interactable || owned.ShieldRegenmk2Button.interactable || owned.GoldCapacitymk2Button.interactable);

        // RESET clears the first tree's owned techs and lights and reopens Shield mk1. Only the
        // following save writes the zeros to the file and to ChequeoDeMejorasCompradas.Instance.
        tree.RESET();

        Assert.Equal(0, tree.Goldmk1 + tree.ShieldRegenmk1);
        Assert.False(Light(tree.Goldmk1Luz) || Light(tree.ShieldRegenmk1Luz));
        Assert.True(tree.ShieldRegenmk1Button.interactable);

        tree.SaveTechUpgrades();
        Assert.Equal(0, Saved<TechTreeUnlocks.TechUnlocks>("TechUnlocks.json").Goldmk1);
        Assert.Equal(0, ChequeoDeMejorasCompradas.Instance.Goldmk1);
        AssertNoErrors();
    }

    // ---- Armory --------------------------------------------------------------------------------------

    [Fact]
    public void Armory_BuyTankAndChopperWithGold_SaveKeepsCountsAndGold()
    {
        User();
        // Starting figures: 300 gold, tank price 100, chopper price 150 and no units.
        shopArmory shop = Panel<shopArmory>();
        Engine.Frame();
        Assert.Equal("300", shop.goldText.text);
        Assert.Equal("100", shop.tankPriceText.text);
        Assert.Equal("150", shop.chopperPriceText.text);
        Assert.Equal("0", shop.tankCountText.text);

        // A tank and a chopper together cost 250, leaving 50, so the third purchase is refused and
        // both gold texts show 50.
        shop.BuyTank();
        shop.BuyChopper();
        Assert.True(shop.BuyUnit.isPlaying);
        shop.BuyTank();   // 50 gold left: not enough for a tank

        Assert.Equal("50", shop.goldText.text);
        Assert.Equal("50", shop.goldTextLevel.text);
        Assert.Equal("1", shop.tankCountText.text);
        Assert.Equal("1", shop.chopperCountText.text);

        // Saving writes the gold and unit counts to User01SaveData.json and closes the armory
        // menu.
        shop.saveArmoryPurchases();

        userData.User01SaveData saved = SavedUser();
        Assert.Equal(50f, saved.Gold);
        Assert.Equal(1, saved.TankCount);
        Assert.Equal(1, saved.ChopperCount);
        Assert.False(shop.armoryMenuUI.activeSelf);
        userData.Instance.SaveToSTARS(); // the tech tree's SAVE in the same menu keeps the armory's gold
        Assert.Equal(50f, SavedUser().Gold);

        // the next armory scene (with its userData) shows the saved army and gold
        User();
        // A fresh User and panel stand in for the next armory scene, which is expected to read the
        // saved counts and gold back.
        shopArmory next = Panel<shopArmory>();
        Engine.Frame();
        Assert.Equal("1", next.tankCountText.text);
        Assert.Equal("1", next.chopperCountText.text);
        Assert.Equal("50", next.goldText.text);
        AssertNoErrors();
    }
}
