/*
 * Builds whole scenes in code to test combat, building and turret behaviour. Each test makes
 * objects inactive, sets their fields, wakes them, then advances the engine by frames or seconds
 * and checks positions, health, money, UI text and sounds. Level sets up the user, tech and stats
 * objects and the audio manager. Pool fills the shared object pool and Spawn draws from it, so
 * Pool must run before any Spawn. Static state such as PlayerStats.Money or GameManager.killCount
 * is often recorded first and compared afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Enemies, base and walls, building, turrets; scenes shaped as example/Program.cs.
public class CombatTests : GameTest
{
    /// <summary>
    /// Kept from Level so tests can check which sound plays: index 0 is asserted on a death, 1 on a
    /// shot and 2 on a reload, the order of the names passed to Sounds.
    /// </summary>
    AudioManager audio;

    void Level()
    {
        // Tests that edit TechUnlocks.json or the save file do so before calling this, so the
        // objects made here start from the edited data.
        User(); Techs(); Add<PlayerStats>();
        audio = Sounds("KaijuDeath", "GatillingShoot", "ReoadingMechs");
    }

    static void Pool(params GameObject[] prefabs)
    {
        // One entry per prefab with amountToPool 1 and shouldExpand true, so a second active copy
        // of the same name needs the pool to grow. The frame after Wake runs before any Spawn, so
        // the pooler's start-up work is done first.
        GameObject go = Make("ObjectPooler");
        ObjectPooler pool = go.AddComponent<ObjectPooler>();
        foreach (GameObject p in prefabs) pool.itemsToPool.Add(new ObjectPoolItem { objectToPool = p, amountToPool = 1, shouldExpand = true });
        Wake(go);
        Engine.Frame();
    }

    static EnemyAI Spawn(string name, float x, float y = 0f)
    {
        // The object is placed while still inactive and only then activated, so code that runs on
        // activation already sees the spawn point. The name must match a prefab given to Pool.
        GameObject go = ObjectPooler.SharedInstance.GetPooledObject(name);
        go.transform.position = new Vector3(x, y);
        go.SetActive(true);
        return go.GetComponent<EnemyAI>();
    }

    // An inactive scene object with a circle collider and a T, to wire and Wake.
    static T Thing<T>(string name, string tag, float x, float radius = 0.5f, bool trigger = true, float y = 0f) where T : Component
    {
        GameObject go = Make(name, tag, x, y);
        Collider2D c = go.AddComponent<Collider2D>();
        c.radius = radius; c.isTrigger = trigger;
        // Returns an existing T rather than adding a second one. This matters when T is Collider2D
        // itself: Thing<Collider2D> gives back the collider just added.
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    /// <summary>
    /// Base at x -5 with radius 5, so its circle reaches x 0, where enemies are expected to stop.
    /// </summary>
    static void MakeBase() => Wake(Thing<Base>("Base", "Base", -5f, 5f).gameObject);

    /// <summary>
    /// Matches clones by the "(Clone)" suffix on their names, so active and inactive pooled copies
    /// are both returned.
    /// </summary>
    static GameObject[] Pooled(string name) => ObjectPooler.SharedInstance.pooledObjects.Where(o => o.name == name + "(Clone)").ToArray();

    // Techs bought: their 0 becomes 1 in TechUnlocks.json.
    void Tech(params string[] names) =>
        Write("TechUnlocks.json", names.Aggregate(Read("TechUnlocks.json"), (json, n) => json.Replace(n + "\":0", n + "\":1")));

    [Fact]
    public void EnemyWalksToTheBaseAndItsAttacksTakeTheShieldFirstThenTheHP()
    {
        Level();
        MakeBase();
        UIStats ui = Make("UIStats").AddComponent<UIStats>();
        ui.moneyText = Text(); ui.moneyDisplayText = Text(); ui.BaseHpText = Text(); ui.BaseShieldText = Text();
        Wake(ui.gameObject);
        Pool(Kaiju(speed: 0.2f));
        EnemyAI e = Spawn("Kaiju", 20f);

        // At speed 0.2 the kaiju covers about 5 units in the first second, from x 20 to near 15.
        // It has not reached the base, so the shield is still whole.
        Engine.Run(1f);
        Assert.InRange(e.transform.position.x, 14f, 16f); // 5 units a second to the left
        Assert.Equal(500f, Base.baseShield);
        // Over the next 5 s it arrives and hits; the range 430 to 490 allows one to seven hits of
        // 10.
        Engine.Run(5f);
        float x = e.transform.position.x;
        Assert.InRange(Base.baseShield, 430f, 490f); // 10 a hit, one hit a second
        Assert.Equal(500f, Base.BaseHP);

        // With the shield at 5, the next hit of 10 leaves it at -5 and the hit after that goes to
        // HP, 500 to 490. The 2.3 s fit both hits at one a second.
        Base.baseShield = 5f;
        Engine.Run(2.3f);
        Assert.Equal(-5f, Base.baseShield);
        Assert.Equal(490f, Base.BaseHP);
        Assert.Equal(x, e.transform.position.x); // stopped at the base
        // The UI texts put three spaces after the colon and show the negative shield as it is.
        Assert.Equal("BASE HP:   490", ui.BaseHpText.text);
        Assert.Equal("BASE SHIELDS:   -5", ui.BaseShieldText.text);
        AssertNoErrors();
    }

    [Fact]
    public void KilledEnemyPlaysItsDeathSoundAndPaysMoneyGoldAndKill()
    {
        Level();
        // With one death sprite left, exactly one of the three corpse names is expected to exist,
        // at the enemy's y of 3.
        Pool(Kaiju(set: a => a.DeathSprite = new[] { a.DeathSprite[1] })); // one corpse only
        EnemyAI e = Spawn("Kaiju", 20f, 3f);
        Engine.Frame();
        // These counters are static and shared, so they are captured after the spawn frame and the
        // checks below compare against them.
        float money = PlayerStats.Money, gold = GameManager.GoldToAdd;
        int kills = GameManager.killCount, alive = WaveSpawner.EnemiesAlive;

        // From 300 health, 299 leaves 1, so the enemy is alive and silent; the two hits of 50 then
        // kill it. The death sound and EnemiesAlive change at the killing hit itself.
        e.TakeDamage(299f);
        Assert.False(e.isDead);
        Assert.False(audio.sounds[0].source.isPlaying);
        e.TakeDamage(50f);
        e.TakeDamage(50f);
        Assert.True(e.isDead);
        Assert.True(audio.sounds[0].source.isPlaying);
        Assert.Equal(alive - 1, WaveSpawner.EnemiesAlive);

        // Money 40, gold 3 and one kill are only expected after a second, and by then the enemy is
        // back in the pool, inactive.
        Engine.Run(1f);
        Assert.Equal(money + 40f, PlayerStats.Money);
        Assert.Equal(gold + 3, GameManager.GoldToAdd);
        Assert.Equal(kills + 1, GameManager.killCount);
        Assert.False(e.gameObject.activeSelf);
        Assert.Single(new[] { "Corpse1(Clone)", "Corpse2(Clone)", "Corpse3(Clone)" }.Select(GameObject.Find), c => c != null && c.transform.position.y == 3f);
        AssertNoErrors();
    }

    [Theory]
    [InlineData(1, 255f)]
    [InlineData(2, 300f)]
    [InlineData(3, 375f)]
    public void EnemyHealthIsScaledByTheDifficultyAtEverySpawn(int difficulty, float health)
    {
        // DifficultyLevel is rewritten before Level so each spawn scales health: 255, 300 and 375
        // are 0.85, 1 and 1.25 times 300.
        Write("User01SaveData.json", Read("User01SaveData.json").Replace("\"DifficultyLevel\":2", "\"DifficultyLevel\":" + difficulty));
        Level();
        Pool(Kaiju());
        EnemyAI e = Spawn("Kaiju", 20f);
        Engine.Frame();
        Assert.Equal(health, e.health, 3);
        Assert.Equal(1f, e.heathbar.fillAmount, 3);

        // After a kill and a second, the pool must hand back the same object with the scaled
        // health reset. At level 3, scaling 375 again would give about 469.
        e.TakeDamage(1000f);
        Engine.Run(1f);
        Assert.Same(e, Spawn("Kaiju", 20f)); // the pool gives it again, at full health, not scaled twice
        Engine.Frame();
        Assert.Equal(health, e.health, 3);
    }

    [Fact]
    public void RangedEnemiesHitWallsWithEnemyBullet2AndTheBaseWithTheirRay()
    {
        Level();
        MakeBase();
        // A Range1 range point at x 10, where both ranged enemies spawn. The wall at x 3 has a
        // solid collider and 1500 health.
        Wake(Thing<Collider2D>("RangePoint", "Range1", 10f, 1f).gameObject);
        DamageableObject wall = Thing<DamageableObject>("Wall", "DamageableObject", 3f, trigger: false);
        wall.startHealth = 1500f; wall.healthBar = wall.gameObject.AddComponent<Image>();
        Wake(wall.gameObject);

        GameObject shot = Engine.Prefab("Spit");
        // The spit is a trigger tagged EnemyBullet carrying EnemyBullet2. It is pooled together
        // with its Splash impact.
        shot.tag = "EnemyBullet"; shot.AddComponent<Collider2D>().isTrigger = true;
        shot.AddComponent<EnemyBullet2>().impactEffect = Engine.Prefab("Splash");
        GameObject spitter = Kaiju("Spitter", set: a => { a.isRangedUnit = true; a.bulletPrefab = shot; a.firePoint = a.transform; });

        // The ray is an inactive child 12 units left of the laser kaiju, so from x 10.5 it reaches
        // x -1.5, inside the base circle. A meleeDamage of 0 keeps melee hits out of the shield
        // count.
        GameObject laser = Kaiju("Laser"), ray = new GameObject("Ray");
        ray.transform.parent = laser.transform;
        ray.transform.localPosition = new Vector3(-12f, 0f);
        ray.AddComponent<Collider2D>().isTrigger = true; ray.AddComponent<rayDamage>().damage = 7;
        ray.SetActive(false);
        EnemyAI l = laser.GetComponent<EnemyAI>();
        l.isRangedUnit1Shoot = true; l.rayprefab = ray; l.meleeDamage = 0f;
        Pool(spitter, shot, Engine.Prefab("Splash"), laser);

        Spawn("Spitter", 10f);
        Spawn("Laser", 10.5f, 0.5f);
        Engine.Run(8f);
        // Each spit takes 150 of the wall's 1500, which is 0.1 of the bar, so (1 - fillAmount) *
        // 10 must be whole. The range asks for at least one hit with the wall still standing.
        Assert.InRange(wall.healthBar.fillAmount, 0.01f, 0.91f);
        Assert.Equal(0f, (1f - wall.healthBar.fillAmount) * 10f % 1f, 2); // 150 a bullet of 1500
        Assert.All(Pooled("Spit"), o => Assert.False(o.activeSelf));
        // Eight seconds at one ray hit of 7 a second: 500 - 56 = 444.
        Assert.Equal(500f - 8 * 7f, Base.baseShield); // only the ray reaches the base, once a second (fire rate 1), not every step
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]   // a flyer keeps hitting while it stays on the wall
    public void EnemyHitsAWallUntilItDiesByItsDeathAnimation(bool flyer)
    {
        Level();
        // Wall at x 0 with 30 health and a solid collider. rigi is that collider, so its isTrigger
        // can be checked once the wall dies.
        DamageableObject wall = Thing<DamageableObject>("Wall", "DamageableObject", 0f, trigger: false);
        Animator anim = wall.gameObject.AddComponent<Animator>();
        wall.startHealth = 30f; wall.hasAnimation = true; wall.AnimationDeathName = "WallDown";
        wall.rigi = wall.GetComponent<Collider2D>();
        Wake(wall.gameObject);
        // Fire-in and fire-out times of 0.5 give about one hit a second.
        Pool(Kaiju(set: a => { a.AnimationFireIn = a.AnimationFireOut = 0.5f; a.isFlyerUnit = flyer; }));
        Spawn("Kaiju", 0.8f);

        // After 2.2 s, two hits of 10 leave 10 health. The third hit in the next second brings it
        // to 0 and sets WallDown.
        Engine.Run(2.2f);
        Assert.False(anim.GetBool("WallDown")); // 2 hits of 10
        Engine.Run(1f);
        Assert.True(anim.GetBool("WallDown"));
        // While the death animation plays, the collider has become a trigger and the object still
        // exists. Unity's == on a destroyed object then shows it gone after 5 more seconds.
        Assert.True(wall.rigi.isTrigger && wall != null);
        Engine.Run(5f);
        Assert.True(wall == null);
        AssertNoErrors();
    }

    [Fact]
    public void DamageableObjectShieldRegenTankArmorAndDeathKinds()
    {
        // Bought before Level: wall shield regen and both tank armor levels.
        Tech("WallShieldRegenmk1", "TanksArmormk1", "TanksArmormk2");
        Level();
        DamageableObject Obj(string name)
        {
            DamageableObject d = Make(name).AddComponent<DamageableObject>();
            // Each object has 90 health and an Image as its bar, so fillAmount is health over 90.
            d.healthBar = d.gameObject.AddComponent<Image>(); d.startHealth = 90f;
            return d;
        }
        DamageableObject wall = Obj("Wall"), tank = Obj("Tank"), mine = Obj("Mine"), tower = Obj("Tower"), crate = Obj("Crate");
        wall.isWall = wall.HasShield = true; wall.startShield = 100f;
        tank.isUnit = true; tank.UnitName = "Tank";
        mine.hasVFX = true; mine.DamageEffect = Engine.Prefab("Boom");
        tower.hasAnimation = tower.hasAudio = true; tower.AnimationDeathName = "Fall";
        tower.DeathSound = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        AudioSource cry = tower.gameObject.AddComponent<AudioSource>();
        tower.gameObject.AddComponent<Animator>();
        foreach (var d in new[] { wall, tank, mine, tower, crate }) Wake(d.gameObject);
        Engine.Frame();

        // A hit of 300 on a 100 shield leaves the bar full, so the overflow does not reach health.
        wall.TakeDamage(300f);
        Engine.Frame();
        Assert.Equal(1f, wall.healthBar.fillAmount); // the shield took it
        // The 45 then halves health, 90 to 45. The shield read here must gain 65 in one second,
        // which is 50 steps of 1.3.
        wall.TakeDamage(45f);
        float shield = wall.baseShield;
        Engine.Run(1f);
        Assert.Equal(0.5f, wall.healthBar.fillAmount, 3);
        Assert.Equal(65f, wall.baseShield - shield, 2); // 1.3 a step with the regen tech

        // A hit of 90 leaves a bar of 2/3, that is 60 of 90, so 30 got through with armor 3.
        tank.TakeDamage(90f);
        Engine.Frame();
        Assert.Equal(2f / 3f, tank.healthBar.fillAmount, 3); // armor 3: both armor techs

        // Mine and crate must be gone after one frame, the mine leaving a Boom clone. The tower
        // plays one of its three clips and sets Fall within 2.1 s.
        mine.TakeDamage(90f); tower.TakeDamage(90f); crate.TakeDamage(90f);
        Engine.Frame();
        Assert.True(mine == null && crate == null); // no death kind set: it goes at once
        Assert.NotNull(GameObject.Find("Boom(Clone)"));
        Assert.True(cry.isPlaying);
        Assert.Contains(cry.clip, tower.DeathSound);
        Engine.Run(2.1f);
        Assert.True(tower.GetComponent<Animator>().GetBool("Fall"));
    }

    static void Click(Node node)
    {
        // Screen x is the node's world x plus 960 and screen y is 540. Pressing Mouse0 and running
        // one frame lets the click be handled before the caller asserts.
        Engine.SetMousePosition(new Vector3(960f + node.transform.position.x, 540f));
        Engine.PressKey(KeyCode.Mouse0);
        Engine.Frame();
    }

    [Fact]
    public void WallChosenWithKeyWIsBuiltOnAClickedNodeAndUpgradedForMoney()
    {
        Level();
        Add<Camera>("Main Camera", "MainCamera").orthographicSize = 540f; // a screen pixel is a world unit
        Add<BuildManager>();
        Shop shop = Make("Shop").AddComponent<Shop>();
        GameObject wall = Engine.Prefab("Wall"), upgraded = Engine.Prefab("Wall upgraded");
        wall.tag = upgraded.tag = "DamageableObject";
        // The wall costs 100 and upgrades for 150 into a prefab with no upgrade of its own.
        shop.SlowTurret = new TurretBlueprint { prefab = wall, cost = 100, upgradedPrefab = upgraded, upgradeCost = 150 };
        shop.SlowTurretLight = Make("WallLight"); shop.LaserTurretLight = Make("TeslaLight");
        // Only the AA light starts active; pressing W must switch it off and light the wall's.
        shop.DamageTurretLight = Make("GrinderLight"); shop.AATurretPrefabLight = Wake(Make("AALight"));
        Wake(shop.gameObject);
        CounterBuildTutorial tut = Make("Tutorial").AddComponent<CounterBuildTutorial>();
        tut.wallsCounter = Text(); tut.deploy = Make("Deploy"); tut.final = Make("Final");
        tut.triggerBullseye = Wake(Make("Bullseye")); tut.closeDeploy = Button();
        int closed = 0;
        // Counts clicks on closeDeploy; the test expects two.
        tut.closeDeploy.onClick.AddListener(() => closed++);
        Wake(tut.gameObject);
        // Five nodes 4 units apart, from x -8 to 8.
        Node[] nodes = Enumerable.Range(0, 5).Select(i => Wake(Thing<Node>("Node", "Node", i * 4f - 8f).gameObject).GetComponent<Node>()).ToArray();
        Engine.Frame();
        // 550 = 100 + 150 + 3 * 100: exactly a wall, its upgrade and three more walls, leaving
        // nothing for the fifth node.
        PlayerStats.Money = 550f;

        Engine.PressKey(KeyCode.W);
        Engine.Frame();
        Assert.Same(shop.SlowTurret, BuildManager.instance.turretToBuild);
        Assert.True(shop.SlowTurretLight.activeSelf);
        Assert.False(shop.AATurretPrefabLight.activeSelf);

        // The first click builds the wall as the node's child, charges 100, and the tutorial
        // counts one of four walls.
        Click(nodes[0]);
        Assert.Equal("Wall(Clone)", nodes[0].transform.GetChild(0).name);
        Assert.Equal(450f, PlayerStats.Money);
        Assert.Equal("1 /4 WALLS", tut.wallsCounter.text);
        // A second click on a built node upgrades it for 150, replacing the child rather than
        // adding one.
        Click(nodes[0]);
        Assert.Equal("Wall upgraded(Clone)", nodes[0].turret.name);
        Assert.Equal(1, nodes[0].transform.childCount);
        Assert.Equal(300f, PlayerStats.Money);
        Assert.True(tut.final.activeSelf);
        Click(nodes[0]); // no second upgrade given: fully upgraded
        Assert.Equal(300f, PlayerStats.Money);

        // Three more walls at 100 each spend the last 300, so node 4 gets nothing. The tutorial
        // reaches 4/4, destroys its bullseye and closes its deploy panel twice.
        Click(nodes[1]); Click(nodes[2]); Click(nodes[3]);
        Assert.Equal(0f, PlayerStats.Money);
        Click(nodes[4]);
        Assert.Null(nodes[4].turret);
        Assert.Equal("4 /4 WALLS", tut.wallsCounter.text);
        Assert.True(tut.triggerBullseye == null);
        Assert.Equal(2, closed);
        AssertNoErrors();
    }

    [Fact]
    public void TurnOffIncomingNodesHidesTheMarksAndOpensTheNodes()
    {
        // The mark is found by its IncomingNodes tag and the node collider by its Node tag. The
        // special mark and the building collider are given through fields.
        GameObject mark = Wake(Make("Incoming", "IncomingNodes")), special = Wake(Make("SpecialMark"));
        Collider2D node = Thing<Collider2D>("Node", "Node", 0f), building = Thing<Collider2D>("Building", null, 3f);
        node.enabled = building.enabled = false;
        Wake(node.gameObject); Wake(building.gameObject);
        turnOffIncomingNodes nodes = Make("Nodes").AddComponent<turnOffIncomingNodes>();
        nodes.BuildingNodes = new[] { special };
        nodes.TriggerBuildingColliders = new[] { building.gameObject };
        Wake(nodes.gameObject);
        Engine.Frame();

        nodes.turnOffNodes();
        Assert.False(mark.activeSelf);
        Assert.True(node.enabled);
        nodes.turnOffSpecialNodes();
        Assert.False(special.activeSelf);
        Assert.True(building.enabled);
    }

    static GameObject Shell()
    {
        // A bullet prefab with a Bullet and an Impact effect, used both in pools and as turret
        // ammo.
        GameObject b = Engine.Prefab("Bullet");
        b.AddComponent<Bullet>().impactEffect = Engine.Prefab("Impact");
        return b;
    }

    [Fact]
    public void KappaFiresPooledBulletsAtTheNearestEnemyInRangeUntilItDies()
    {
        Level();
        GameObject bullet = Shell();
        Pool(Kaiju(), bullet);
        // The near enemy at 50 is inside the Kappa's range of 125; the far one at 130 is outside
        // it.
        EnemyAI near = Spawn("Kaiju", 50f), far = Spawn("Kaiju", 130f);
        GameObject kappa = Make("KAPPA");
        Turret t = kappa.AddComponent<Turret>();
        t.Nombre = "KAPPA"; t.bulletPrefabMk0 = bullet; t.firePoint = kappa.transform;
        kappa.AddComponent<Animator>(); Wake(kappa);
        int kills = GameManager.killCount;

        Engine.Run(1f);
        Assert.InRange(near.health, 1f, 250f);
        Assert.True(audio.sounds[1].source.isPlaying);
        // Disabling and re-enabling the turret mid-reload must not stop it from firing.
        kappa.SetActive(false); kappa.SetActive(true); // off and on while reloading: it fires again
        // Six hits of 50 empty 300 health. A reload after five shots plays the reload sound, and
        // reused bullets keep the pool at five copies or fewer.
        Engine.Run(4f);
        Assert.False(near.gameObject.activeSelf);
        Assert.Equal(kills + 1, GameManager.killCount);
        Assert.True(audio.sounds[2].source.isPlaying); // reloaded after 5 shots
        Assert.Equal(300f, far.health); // out of range 125
        Assert.All(Pooled("Bullet"), o => Assert.False(o.activeSelf));
        Assert.InRange(Pooled("Bullet").Length, 1, 5); // 6 hits with reused bullets

        // At x 125 the mech is 5 from the far enemy.
        GameObject mech = Make("Mech", null, 125f); // a mech without saved stats fires its damage level 0 bullets
        Turret m = mech.AddComponent<Turret>();
        m.bulletPrefabMk0 = bullet; m.firePoint = mech.transform;
        mech.AddComponent<Animator>(); Wake(mech);
        Engine.Run(0.5f);
        Assert.True(far.health < 300f);
        AssertNoErrors();
    }

    static TurretTramp Tramp(float x, bool laser, GameObject bullet)
    {
        GameObject go = Make("Tramp", null, x);
        TurretTramp t = go.AddComponent<TurretTramp>();
        (t.lineRenderer = go.AddComponent<LineRenderer>()).enabled = false;
        t.impactEffect = go.AddComponent<ParticleSystem>(); t.Laserattack = go.AddComponent<AudioSource>();
        // The line renderer starts off so the test can see the laser turn it on. useLaser and
        // canAttackAir are set together, so only the laser tramp may target flyers.
        t.firePoint = go.transform; t.bulletPrefab = bullet; t.useLaser = laser; t.canAttackAir = laser;
        Wake(go);
        return t;
    }

    [Fact]
    public void TurretTrampShootsLandNotFlyersAndItsLaserBurnsTheNearest()
    {
        Level();
        GameObject bullet = Shell();
        Pool(Kaiju(), Kaiju("Drone", set: a => { a.isFlyerUnit = true; a.isMeleeUnit = false; }), bullet);
        // The bullet tramp at 0 must ignore the nearer drone at 2. The beam at 14 is 6 from the
        // land enemy and 12 from the drone, so it burns the land enemy.
        EnemyAI land = Spawn("Kaiju", 8f), air = Spawn("Drone", 2f);
        Tramp(0f, false, bullet);
        TurretTramp beam = Tramp(14f, true, bullet);

        Engine.Run(0.2f);
        Assert.True(beam.lineRenderer.enabled);
        Assert.Equal(land.transform.position, beam.lineRenderer.GetPosition(1));
        Assert.True(beam.Laserattack.isPlaying);
        Engine.Run(1f);
        // Bullets deal 50 each and the laser 15 steps of 0.6, which is 9, so the damage beyond
        // whole bullets is 9.
        Assert.Equal(9f, (300f - land.health) % 50f, 2); // bullets of 50 and 15 laser steps of 0.6
        Assert.True(land.health < 250f);
        // After its 15 steps the laser reloads and its line is off.
        Assert.False(beam.lineRenderer.enabled); // reloading
        Assert.Equal(300f, air.health);
    }

    [Fact]
    public void TurretTrampOnABossShootsAtItsFireRateAndItsLaserDrainsOneAmmoAStep()
    {
        Level();
        GameObject path = Make("Waypoints");
        // A one-point Waypoints path at x -100, built before the pool wakes the boss.
        Wake(Make("Point", null, -100f)).transform.parent = path.transform;
        Wake(path).AddComponent<Waypoints>();
        GameObject bullet = Shell();
        Pool(Kaiju("Boss", 1000f, set: a => a.gameObject.AddComponent<Boss1>().heathbar = a.heathbar), bullet);
        // The boss at 10 faces the bullet tramp; the one at 60 is nearest the laser tramp at 50.
        EnemyAI boss = Spawn("Boss", 10f), lasered = Spawn("Boss", 60f);
        Tramp(0f, false, bullet);
        TurretTramp beam = Tramp(50f, true, bullet);

        Engine.Run(0.25f);
        Assert.True(beam.lineRenderer.enabled);   // 12 of its 15 ammo, one a step
        Assert.Equal(1000f, lasered.health);      // the boss's laser only
        Engine.Run(1f);
        // Two bullets of 50 in 1.25 s at fire rate 1: 1000 - 100 = 900.
        Assert.Equal(900f, boss.health);          // 2 bullets in 1.25 s at fire rate 1
        AssertNoErrors();
    }

    [Fact]
    public void GrinderGrindsAndSlowsWalkersNotFlyersAndTheFrozenTrapStopsThem()
    {
        Level();
        // Health 1000 keeps the walker alive in the grinder. Both enemies move at 5 units a second
        // outside it.
        Pool(Kaiju(health: 1000f, speed: 0.2f), Kaiju("Drone", speed: 0.2f, set: a => a.isFlyerUnit = true));
        TrapAbility grinder = Thing<TrapAbility>("Grinder", "SlowDown", 0f, 3f);
        Wake((grinder.attackSound = grinder.gameObject.AddComponent<AudioSource>()).gameObject);
        // The grinder sits at x 0 with radius 3; the ice trap sits at y 20 with radius 1.
        GameObject ice = Wake(Thing<Collider2D>("Ice", "SlowDownTrap", 0f, 1f, y: 20f).gameObject);
        EnemyAI walker = Spawn("Kaiju", 4f), drone = Spawn("Drone", 6f), frozen = Spawn("Kaiju", 4f, 20f);
        GameObject shot = Wake(Thing<Collider2D>("Shot", null, 0f).gameObject); // no EnemyAI: it goes in and out

        Engine.Run(1f);
        Assert.InRange(walker.transform.position.x, 1.5f, 1.9f); // 2 units a second in the grinder
        Assert.InRange(walker.health, 400f, 700f);
        // The drone is not slowed: 6 - 5 = 1 in one second, and its health is untouched.
        Assert.Equal(1f, drone.transform.position.x, 1);
        Assert.Equal(300f, drone.health);
        // Turning the shot off inside the grinder exercises an exit with no EnemyAI; the grinder's
        // sound is checked after.
        shot.SetActive(false);
        Engine.Frame();
        Assert.True(grinder.attackSound.isPlaying);
        // The frozen kaiju started at (4, 20) and has walked into the ice. It must stay put and
        // show EnemyFreeze.
        float x = frozen.transform.position.x;
        Engine.Run(0.5f);
        Assert.Equal(x, frozen.transform.position.x);
        Assert.True(frozen.GetComponent<Animator>().GetBool("EnemyFreeze"));
        ice.SetActive(false);
        // With the ice gone it walks again at 5 units a second, about 2.5 in 0.5 s, hence x - 2.6
        // to x - 2.
        Engine.Run(0.5f);
        Assert.InRange(frozen.transform.position.x, x - 2.6f, x - 2f);
        AssertNoErrors();
    }

    [Fact]
    public void DroneLasersEnemyBulletsDownAndLastsItsBatteryTechTime()
    {
        Tech("DronesBatterymk1");
        Level();
        EnemyBullet2 spit = Thing<EnemyBullet2>("Spit", "EnemyBullet", 5f);
        // Spit at x 5 with speed 0 stays still for the drone's laser.
        spit.speed = 0f; Wake(spit.gameObject);
        GameObject go = Make("Drone");
        ShootDownBullets d = go.AddComponent<ShootDownBullets>();
        d.lineRenderer = go.AddComponent<LineRenderer>(); d.impactEffect = go.AddComponent<ParticleSystem>();
        d.Laserattack = go.AddComponent<AudioSource>(); d.firePoint = go.transform;
        Wake(go);

        // Within 0.1 s the laser aims at the spit and takes some, but not all, of its health.
        Engine.Run(0.1f);
        Assert.Equal(spit.transform.position, d.lineRenderer.GetPosition(1));
        Assert.InRange(spit.health, 1f, 9f);
        Engine.Run(4f);
        Assert.False(spit.gameObject.activeSelf);
        // At 0.1 + 4 + 35 = 39.1 s the drone still exists; one more second passes 40 s.
        Engine.Run(35f);
        Assert.True(go != null);
        Engine.Run(1f);
        Assert.True(go == null); // 40 s with DronesBatterymk1
    }

    [Fact]
    public void SpawnFactoryDeploysATankEveryProductionTime()
    {
        GameObject go = Make("Factory", null, 3f);
        SpawnFactory f = go.AddComponent<SpawnFactory>();
        (f.spawnPrefab = Engine.Prefab("Tank")).tag = "Tank";
        f.firePoint = go.transform;
        Wake(go);
        // Nothing at 5.4 s, one tank by 5.6 s at the fire point's x of 3, and a second by 10.6 s.
        Engine.Run(5.4f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Tank"));
        Engine.Run(0.2f);
        Assert.Equal(3f, GameObject.FindWithTag("Tank").transform.position.x);
        Engine.Run(5f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Tank").Length);
    }

    [Fact]
    public void MothersAndEggsSpawnPooledEnemies()
    {
        Level();
        GameObject spider = Kaiju("Spider"), mother = Kaiju("Mother"), egg = Engine.Prefab("Egg"), bossEgg = Engine.Prefab("BossEgg");
        SingleEnemySpawn s = mother.AddComponent<SingleEnemySpawn>();
        s.name = "Spider"; s.spawnPoint = mother.transform; s.Padre = mother.GetComponent<EnemyAI>();
        SpiderEggSpawns e = egg.AddComponent<SpiderEggSpawns>();
        e.name = "Spider"; e.spawn = true;
        BossEgg b = bossEgg.AddComponent<BossEgg>();
        b.enemies = new[] { spider }; b.enemiesArrayNumber = 1;
        // Each prefab is pooled once, so later spiders need the pool to grow.
        Pool(spider, mother, egg, bossEgg);
        Spawn("Mother", 10f);
        Spawn("Egg", 20f, 5f); // placed and woken as a pooled enemy is
        Spawn("BossEgg", 30f, 5f);
        // Active spiders as sorted "x,y" strings, so spawn order does not matter.
        string[] Spiders() => Pooled("Spider").Where(o => o.activeSelf).Select(o => o.transform.position.x + "," + o.transform.position.y).OrderBy(p => p).ToArray();

        Engine.Run(0.7f);
        // Both eggs, at y 5, hatch one spider 0.2 lower within 0.7 s.
        Assert.Equal(new[] { "20,4.8", "30,4.8" }, Spiders());
        Assert.All(Pooled("Egg").Concat(Pooled("BossEgg")), o => Assert.False(o.activeSelf));
        Engine.Run(3f);
        // By 3.7 s the mother at x 10 has produced a spider at its own position, which sorts
        // first.
        Assert.Equal("10,0", Spiders()[0]);
        Engine.Run(2.5f);
        // By 6.2 s there are 4 active spiders, grown from a pool that started with one.
        Assert.Equal(4, Spiders().Length);
    }

    [Fact]
    public void DashersRushToTheBaseAndJumpersLeapAtWalls()
    {
        Level();
        MakeBase();
        Wake(Thing<DamageableObject>("Wall", "DamageableObject", 20f, trigger: false, y: 30f).gameObject);
        GameObject dasher = Kaiju("Dasher", 1000f), jumper = Kaiju("Jumper");
        dasher.AddComponent<Rigidbody2D>(); dashEnemiesAbility dash = dasher.AddComponent<dashEnemiesAbility>();
        // Dash speed 30 at fire rate 1. Both enemies get a Rigidbody2D so they move through its
        // velocity.
        dash.speed = 30f; dash.fireRate = 1f;
        jumper.AddComponent<Rigidbody2D>(); jumper.AddComponent<jumpEnemyAbility>();
        Pool(dasher, jumper);
        // The jumper at (20.5, 30) starts beside the wall at (20, 30).
        EnemyAI d = Spawn("Dasher", 30f), j = Spawn("Jumper", 20.5f, 30f);

        Engine.Run(0.5f);
        Assert.InRange(d.transform.position.x, 15f, 17f); // 28 units a second
        d.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f); // stopped: it dashes again at its fire rate, not at the next frame
        Engine.Run(0.4f);
        Assert.InRange(d.transform.position.x, 15f, 17f);
        Engine.Run(1f);
        // Within another second the dash reaches the base circle at x 0 and stops with zero
        // velocity.
        Assert.InRange(d.transform.position.x, -0.5f, 0.5f); // stopped at the base
        Assert.Equal(Vector3.zero, (Vector3)d.GetComponent<Rigidbody2D>().velocity);
        Assert.InRange(j.transform.position.y, 78f, 82f); // up at 100 a second for 0.5 s, then still
        Assert.Equal(Vector3.zero, (Vector3)j.GetComponent<Rigidbody2D>().velocity);
    }
}
