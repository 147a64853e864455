/*
 * Tests drive ODIN's weapons, the abilities, the deploy menu, the camera effects and time scale
 * against a simulated engine. Each test first builds a level with Level(). It then places ODIN
 * with Odin<T>() and enemies with Enemy(). It aims with Aim(), which turns a world point into
 * screen pixels. Finally it advances frames and checks enemy health, bar fill, activity flags and
 * Time.timeScale. Level() stores the deploy menu in the shared `menu` field. The tests that need
 * techs call Tech() before Level(), and the constructor clears the static GameManager.GameIsOver.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// ODIN's weapon, the abilities, the deploy menu and time.
public class PlayerTests : GameTest
{
    /// <summary>
    /// The deploy menu object that Level() creates and injects into GameMaster; the Space test
    /// reads it back to check that toggling shows and hides it.
    /// </summary>
    GameObject menu;

    /// <summary>
    /// xUnit builds a new PlayerTests for each test, but GameIsOver is static, so it is cleared
    /// here so that a game over left by an earlier test cannot carry into this one.
    /// </summary>
    public PlayerTests() { GameManager.GameIsOver = false; }

    // The camera sits at the origin with orthographicSize 5: put the mouse over world point (x, y).
    static void Aim(float x, float y) =>
        Engine.SetMousePosition(new Vector3((x / (10f * 16f / 9f) + 0.5f) * 1920f, (y / 10f + 0.5f) * 1080f, 0f));

    /// <summary>
    /// One press of the left mouse button followed by one frame, so each Click is a single press
    /// that the scripts see in exactly one Update.
    /// </summary>
    static void Click() { Engine.PressKey(KeyCode.Mouse0); Engine.Frame(); }

    /// <summary>
    /// Plain text replace on the JSON, matching only the compact form "name":0; any other spacing,
    /// or a name the file lacks, leaves the file unchanged without error.
    /// </summary>
    void Tech(string name) => Write("TechUnlocks.json", Read("TechUnlocks.json").Replace("\"" + name + "\":0", "\"" + name + "\":1"));

    // A level's managers: userData, techs, sounds, the Main Camera and the "GM" object, whose deploy
    // buttons the scene wires to ToggleDeployMenu.
    GameMaster Level()
    {
        User(); Techs(); Sounds("ReloadingPlayer", "SniperShoot");
        // The MainCamera tag is what lets Camera.main find this camera in the other tests.
        GameObject cam = Make("Main Camera", "MainCamera");
        cam.AddComponent<Camera>();
        Wake(cam);
        GameObject go = Make("GM", "GM");
        GameMaster gm = go.AddComponent<GameMaster>();
        go.AddComponent<CameraShake>();
        menu = Make("DeployMenu");
        // DeployMenu is a non-public instance field, so it is set through reflection; if the field
        // were renamed, GetField would return null and SetValue would throw.
        typeof(GameMaster).GetField("DeployMenu", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(gm, menu);
        gm.DeployMenuButtontuto = Button("DeployON");
        gm.DeployMenuButtonOFF = Button("DeployOFF");
        // Both buttons get the same listener, so either one flips the deploy state.
        gm.DeployMenuButtontuto.onClick.AddListener(gm.ToggleDeployMenu);
        gm.DeployMenuButtonOFF.onClick.AddListener(gm.ToggleDeployMenu);
        // The GameMaster object is woken only after every reference and listener is in place.
        Wake(go);
        return gm;
    }

    /// <summary>
    /// Every enemy starts at 5000 health, which is the baseline of all the damage arithmetic in
    /// these tests.
    /// </summary>
    static EnemyAI Enemy(float x, float y = 0f)
    {
        GameObject go = Make("Kaiju", "Enemy", x, y);
        go.AddComponent<Animator>();
        // A radius of 1 makes an enemy at x = 5 span x = 4 to 6; the MoveTrail test expects its
        // hit effect at that left edge, x = 4.
        go.AddComponent<Collider2D>().radius = 1f;
        EnemyAI ai = go.AddComponent<EnemyAI>();
        ai.startHealth = 5000f;
        ai.Mass = 10f;
        // Both speed bounds are 0, so the enemy stays where it was placed and the aimed point
        // stays on it.
        ai.startSpeedmin = ai.startSpeedmax = 0f;
        ai.heathbar = go.AddComponent<Image>();
        Wake(go);
        return ai;
    }

    // ODIN: animator, weapon and arm at the origin, wired as the inspector would.
    static T Odin<T>() where T : MonoBehaviour
    {
        GameObject go = Make("ODIN");
        go.AddComponent<Animator>();
        T w = go.AddComponent<T>();
        go.AddComponent<ArmRotation>();
        // Fields are set by name through reflection, so Weapon and WeaponTutorial are wired the
        // same way; firePoint is ODIN's own transform, so shots start at the origin where the Aim
        // math centres the camera.
        foreach (string f in new[] { "firePoint", "MuzzeflashPrefab", "BulletTrailPrefab" })
            typeof(T).GetField(f).SetValue(w, f == "firePoint" ? go.transform : Engine.Prefab(f).transform);
        // All bits set: the raycast mask accepts every layer.
        typeof(T).GetField("whatToHit").SetValue(w, (LayerMask)~0);
        // The null-conditional skips the bar when T has no public reloadingBar field.
        typeof(T).GetField("reloadingBar")?.SetValue(w, Add<Image>("AmmoBar"));
        Wake(go);
        return w;
    }

    [Fact]
    public void Weapon_HeldFire_ShootsTheEnemyUnderTheMouse_AtTheSavedFireRate()
    {
        Level();
        Weapon weapon = Odin<Weapon>();
        EnemyAI hit = Enemy(5f), missed = Enemy(0f, 4f);
        Aim(5f, 0f);
        Engine.HoldButton("Fire1", true);
        Engine.Run(1f);   // OdinStats: damage 350, 3 shots a second, 40 rounds

        // Three shots in one second at 350 each: 5000 - 1050 = 3950. The second enemy sits at (0,
        // 4), off the line from the origin to (5, 0), so it is never hit.
        Assert.Equal(5000f - 3 * 350f, hit.health);
        Assert.Equal(5000f, missed.health);
        // Three of 40 rounds spent leaves 37/40 = 0.925 on the bar.
        Assert.Equal(37f / 40f, weapon.reloadingBar.fillAmount, 4);
        AssertNoErrors();
    }

    [Fact]
    public void Weapon_ReloadsWhenEmpty_OnR_AndOnTheButton()
    {
        // The stats file is rewritten before Level(), giving damage 100, fire rate 0 and two
        // rounds, so each click is worth exactly 100.
        Write("OdinStats.json", "{\"OdinDamage\":100,\"OdinFireRate\":0,\"OdinMaxAmmo\":2}");
        Level();
        Weapon weapon = Odin<Weapon>();
        EnemyAI enemy = Enemy(5f);
        Aim(5f, 0f);
        Engine.Frame();
        Engine.HoldButton("Fire1", true);
        Engine.Run(0.5f);
        Assert.Equal(5000f, enemy.health);   // fire rate 0: one shot a click, not held fire
        // Two clicks use both rounds: 5000 - 200 = 4800, and the bar drops to 0/2.
        Click(); Click();
        Assert.Equal(4800f, enemy.health);
        Assert.Equal(0f, weapon.reloadingBar.fillAmount);
        // The first click on an empty magazine starts the reload; 2.5 s later the weapon is still
        // reloading, so the next click does nothing.
        Click(); Engine.Run(2.5f); Click();
        Assert.Equal(4800f, enemy.health);   // empty: reloading 3 s
        // 0.6 s more puts 3.1 s past the reload start, so the magazine is full again and one shot
        // lands: 4700, with 1 of 2 rounds left (0.5).
        Engine.Run(0.6f); Click();
        Assert.Equal(4700f, enemy.health);
        Assert.Equal(0.5f, weapon.reloadingBar.fillAmount);

        // R starts a reload with one round still loaded; a click during the reload does not fire,
        // and after 3.1 s the bar reads 2/2.
        Engine.PressKey(KeyCode.R); Engine.Frame(); Click();
        Assert.Equal(4700f, enemy.health);
        Engine.Run(3.1f);
        Assert.Equal(1f, weapon.reloadingBar.fillAmount);

        Button reload = Button("Reload");
        reload.onClick.AddListener(weapon.ReloadButton);
        // The button starts a reload even on a full magazine, so the click that follows is blocked
        // until 3 s have passed.
        reload.onClick.Invoke();
        Click();
        Assert.Equal(4700f, enemy.health);
        Engine.Run(3f); Click();
        Assert.Equal(4600f, enemy.health);
        AssertNoErrors();
    }

    [Fact]
    public void ArmRotation_TurnsTheArmToTheMouse()
    {
        Level();
        ArmRotation arm = Odin<Weapon>().GetComponent<ArmRotation>();
        Aim(0f, 4f); Engine.Frame();
        // The expected angle is the mouse direction's angle plus 90: straight up (90°) gives 180,
        // and straight left (180°) gives 270.
        Assert.Equal(180f, arm.transform.rotation.eulerAngles.z, 2);
        Aim(-4f, 0f); Engine.Frame();
        Assert.Equal(270f, arm.transform.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void Space_TogglesTheDeployMenu_WeaponAndArmOff_TimeSlowed()
    {
        GameMaster gm = Level();
        Camera cam = Camera.main;
        TimeManager time = cam.gameObject.AddComponent<TimeManager>();
        time.slowDownFactor = 0.1f; time.normalFactor = 1f; // as the scene sets them
        Weapon weapon = Odin<Weapon>();
        EnemyAI enemy = Enemy(5f);
        Aim(5f, 0f);
        // One frame lets the aim take effect before the menu is toggled.
        Engine.Frame();

        // Opening the menu disables the weapon and the arm and sets the time scale to the slowdown
        // factor of 0.1.
        Engine.PressKey(KeyCode.Space); Engine.Frame();
        Assert.True(menu.activeSelf);
        Assert.True(gm.isDeployOn);
        Assert.False(weapon.enabled);
        Assert.False(weapon.GetComponent<ArmRotation>().enabled);
        Assert.Equal(time.slowDownFactor, Time.timeScale);
        // With the weapon disabled, a full second of held fire does no damage.
        Engine.HoldButton("Fire1", true);
        Engine.Run(1f);
        Assert.Equal(5000f, enemy.health);

        Engine.PressKey(KeyCode.Space); Engine.Frame();
        Assert.False(menu.activeSelf);
        Assert.False(gm.isDeployOn);
        Assert.True(weapon.enabled);
        Assert.Equal(time.normalFactor, Time.timeScale);
        // After closing, 0.1 s of the still-held fire lands exactly one 350 shot: 5000 - 350 =
        // 4650.
        Engine.Run(0.1f);
        Assert.Equal(4650f, enemy.health);
        AssertNoErrors();
    }

    [Fact]
    public void CameraZoom_ZoomsOutAndBack()
    {
        GameMaster gm = Level();
        GameObject go = Make("Zoom");
        CameraZoom zoom = go.AddComponent<CameraZoom>();
        zoom.Zoom1 = 5f; zoom.Zoom2 = 8f; zoom.duration = 1f;
        Wake(go);
        // 1.1 s lets any start-up zoom finish, so the camera sits at Zoom1.
        Engine.Run(1.1f);
        Assert.Equal(5f, Camera.main.orthographicSize);

        zoom.DoZoomOUT();
        Engine.Run(0.5f);
        // The size moves linearly over the duration: halfway through 1 s, 5 + (8 - 5) × 0.5 = 6.5.
        Assert.Equal(6.5f, Camera.main.orthographicSize, 2);
        Assert.True(gm.isDeployOn);
        Engine.Run(0.6f);
        Assert.Equal(8f, Camera.main.orthographicSize);

        // Zooming back to normal also turns the deploy state off, which the assertion at the end
        // checks.
        zoom.DoNormalZoom();
        Engine.Run(1.1f);
        Assert.Equal(5f, Camera.main.orthographicSize);
        Assert.False(gm.isDeployOn);
        AssertNoErrors();
    }

    [Fact]
    public void WeaponTutorial_ShootsWithItsOwnStats_AndIsOffWhileTheDeployMenuIsOpen()
    {
        GameMaster gm = Level();
        WeaponTutorial weapon = Odin<WeaponTutorial>();
        // WeaponTutorial takes its stats from these fields: 40 damage and 4 rounds, with fire rate
        // 0 so each click is one shot.
        weapon.OdinDamage = 40f; weapon.OdinFireRate = 0f; weapon.OdinMaxAmmo = 4f;
        EnemyAI enemy = Enemy(5f);
        Aim(5f, 0f);
        Engine.Frame();
        Click();
        Assert.Equal(4960f, enemy.health);
        // One of four rounds spent leaves 3/4 = 0.75 on the bar.
        Assert.Equal(0.75f, weapon.reloadingBar.fillAmount);

        // Called directly instead of through a button, to show that the toggle itself disables the
        // weapon.
        gm.ToggleDeployMenu();
        Assert.False(weapon.enabled);
        Click();
        Assert.Equal(4960f, enemy.health);
        gm.ToggleDeployMenu();
        Click();
        Assert.Equal(4920f, enemy.health);
        AssertNoErrors();
    }

    [Fact]
    public void AbilityRaycast_ClickShootsTheEnemy_AndPushesItsBody()
    {
        Level();
        GameObject go = Make("Ability");
        AbilityRaycast ability = go.AddComponent<AbilityRaycast>();
        ability.firePoint = go.transform;
        // All bits set: the ray may hit any layer.
        ability.whatToHit = ~0;
        ability.MuzzeflashPrefab = Engine.Prefab("Muzzle").transform;
        ability.BulletTrailPrefab = Engine.Prefab("Trail").transform;
        Wake(go);
        EnemyAI enemy = Enemy(5f);
        Rigidbody2D body = enemy.gameObject.AddComponent<Rigidbody2D>();
        Aim(5f, 0f);
        Engine.Frame();
        Click();
        // One shot of 10 damage: 5000 - 10 = 4990.
        Assert.Equal(4990f, enemy.health);
        // The shot travels from the origin toward x = 5, so the push on the body is in +x.
        Assert.True(body.velocity.x > 0f);
        AssertNoErrors();
    }

    [Fact]
    public void MoveTrail_FliesRight_LeavesAPooledHitOnAnEnemy_OrGoesAfterASecond()
    {
        GameObject fx = Engine.Prefab("HitFX");
        ObjectPooler pooler = Add<ObjectPooler>();
        // One pooled hit effect; shouldExpand lets the pool grow if more are needed.
        pooler.itemsToPool.Add(new ObjectPoolItem { objectToPool = fx, amountToPool = 1, shouldExpand = true });
        GameObject enemy = Make("Kaiju", "Enemy", 5f);
        enemy.AddComponent<Collider2D>().radius = 1f;
        Wake(enemy);
        // A trail at y = 0 flies into the enemy's collider; a trail at y = 10 passes above it.
        MoveTrail hit = Trail(0f), miss = Trail(10f);
        Engine.Run(0.2f);
        // Unity's overloaded == reports a destroyed object as null even though the C# reference is
        // kept, so == null is used here instead of Assert.Null.
        Assert.True(hit == null);
        Assert.True(pooler.pooledObjects[0].activeSelf);
        // The pooled effect appears where the trail met the collider, at x = 5 - 1 = 4.
        Assert.Equal(4f, pooler.pooledObjects[0].transform.position.x, 1);
        Engine.Run(0.7f);
        // At 0.9 s the missed trail still exists; by 1.1 s it is gone.
        Assert.False(miss == null);
        Engine.Run(0.2f);
        Assert.True(miss == null);
        AssertNoErrors();

        MoveTrail Trail(float y)
        {
            GameObject go = Make("Trail", null, 0f, y);
            // A trigger collider, so the trail reports overlaps rather than bouncing off.
            go.AddComponent<Collider2D>().isTrigger = true;
            MoveTrail trail = go.AddComponent<MoveTrail>();
            trail.hitParticles = fx;
            Wake(go);
            return trail;
        }
    }

    [Fact]
    public void CameraShake_Y_ShakesTheCamera_ThenPutsItBack()
    {
        Level();
        Transform cam = Camera.main.transform;
        // The Y key starts the CameraShake that Level() added to the GM object.
        Engine.PressKey(KeyCode.Y); Engine.Frame();
        Assert.NotEqual(Vector3.zero, cam.position);
        Engine.Run(0.3f);
        Assert.Equal(Vector3.zero, cam.position);
        cam.gameObject.AddComponent<TimeManager>().Shake(.1f, .2f); // TimeManager's shake stops after its length too
        Engine.Frame();
        Assert.NotEqual(Vector3.zero, cam.position);
        Engine.Run(0.3f);
        Assert.Equal(Vector3.zero, cam.position);
        AssertNoErrors();
    }

    /// <summary>
    /// The rocket component goes onto a fresh prefab, so each call yields an independent rocket
    /// type with its own damage and radius.
    /// </summary>
    static GameObject Rocket(string name, int damage, float radius = 1f)
    {
        GameObject prefab = Engine.Prefab(name);
        rocket r = prefab.AddComponent<rocket>();
        r.damage = damage;
        r.ExplosionRadius = radius;
        r.impactEffect = Engine.Prefab("Impact");
        return prefab;
    }

    FrozenAbility Frozen(float coolDown)
    {
        GameObject go = Make("Frozen");
        FrozenAbility fa = go.AddComponent<FrozenAbility>();
        // The main rocket deals 50 and the time rocket deals 10; the two Frozen tests tell them
        // apart by these damages.
        fa.FrozenPrefab = Rocket("FrozenRocket", 50);
        fa.FrozenPrefabTimeMk1 = Rocket("FrozenTimeRocket", 10);
        fa.ShortCut = "f";
        fa.firePoint = go.transform;
        // The cooldown length is the test's parameter: 3 s in the first test and 10 s in the
        // second, where a tech shortens it.
        fa.AbilityCoolDownStart = coolDown;
        fa.Ability1 = Button("Ability1");
        fa.abilityCoolDownImage = Add<Image>("CoolDown");
        fa.AbilityMouse = Make("AbilityMouse");
        fa.AbilityMouseFollow = Make("AbilityMouseFollow");
        fa.AbilityMouseFollow.AddComponent<LockFollowMouse>();
        Wake(go);
        return fa;
    }

    [Fact]
    public void FrozenAbility_AfterTheCooldown_ShortcutAndClick_FireTheTechRocketsAtTheTarget()
    {
        Tech("FrozenRaymk1");
        Level();
        FrozenAbility fa = Frozen(3f);
        EnemyAI enemy = Enemy(6f, 2f);
        Aim(6f, 2f);
        // One second into a 3 s cooldown, (3 - 1) / 3 ≈ 0.67 remains on the fill image, checked to
        // one decimal.
        Engine.Run(1f);
        Assert.False(fa.Ability1.interactable);
        Assert.Equal(2f / 3f, fa.abilityCoolDownImage.fillAmount, 1);
        Engine.Run(2.1f);
        Assert.True(fa.Ability1.interactable);

        // F, the ShortCut, enters targeting: the follow marker appears under the mouse.
        Engine.PressKey(KeyCode.F); Engine.Frame();
        Assert.True(fa.AbilityMouseFollow.activeSelf);
        // The follow marker sits at z = 10, and the placed target at z = 0.
        Assert.True(new Vector3(6f, 2f, 10f) == fa.AbilityMouseFollow.transform.position);
        // The click hides the follow marker and places AbilityMouse at the aimed point, which the
        // rockets then seek.
        Click();
        Assert.False(fa.AbilityMouseFollow.activeSelf);
        Assert.True(fa.AbilityMouse.activeSelf);
        Assert.True(new Vector3(6f, 2f, 0f) == fa.AbilityMouse.transform.position);
        Engine.Frame();
        Assert.False(fa.Ability1.interactable);
        Engine.Run(6.5f);
        Assert.Equal(5000f - 7 * 50f, enemy.health);   // FrozenRay mk1: 7 rockets
        Assert.False(fa.AbilityMouse.activeSelf);
        GameObject dud = Object.Instantiate(Rocket("Dud", 50, 0f), Vector3.zero, Quaternion.identity);
        dud.GetComponent<rocket>().seek(Vector3.zero);   // no radius and no target: it ends all the same
        Engine.Run(0.1f);
        Assert.True(dud == null);
        AssertNoErrors();
    }

    [Fact]
    public void FrozenAbility_Techs_ShortenEachCooldown_AndFireMoreTimeRockets_RightClickCancels()
    {
        // All three techs are unlocked before Level() so the tech managers start with them.
        Tech("FrozenRaymk1"); Tech("FrozenRaymk2"); Tech("AbilitesRechargeTimeMk2");
        Level();
        FrozenAbility fa = Frozen(10f);
        EnemyAI enemy = Enemy(6f, 2f);
        Aim(6f, 2f);
        // The 10 s cooldown is cut by 7 s, so the ability is ready after 3.1 s.
        Engine.Run(3.1f);
        Assert.True(fa.Ability1.interactable);   // 10 s - 7 s

        Engine.PressKey(KeyCode.F); Engine.Frame();
        // A right click cancels targeting, so the next left click fires nothing and the button
        // stays usable.
        Engine.PressKey(KeyCode.Mouse1); Engine.Frame();
        Assert.False(fa.AbilityMouseFollow.activeSelf);
        Click();
        Assert.False(fa.AbilityMouse.activeSelf);
        Assert.True(fa.Ability1.interactable);

        Engine.PressKey(KeyCode.F); Engine.Frame();
        Click();
        // After firing, the button is still locked at 2.9 s; at 9.0 s it is usable again.
        Engine.Run(2.9f);
        Assert.False(fa.Ability1.interactable);
        Engine.Run(6.1f);
        Assert.True(fa.Ability1.interactable);    // 10 s - 7 s again, not the full 10 s
        Engine.Run(2.5f);
        Assert.Equal(5000f - 13 * 10f, enemy.health);   // mk2: 13 time rockets
        AssertNoErrors();
    }

    [Fact]
    public void Rocket_MissileTechs_WidenTheExplosion()
    {
        Tech("MisilesRadiumk1");   // radius mk1 on its own, without missiles mk1
        Level();
        EnemyAI near = Enemy(6f), far = Enemy(8f);
        GameObject go = Object.Instantiate(Rocket("Rocket", 50), Vector3.zero, Quaternion.identity);
        go.GetComponent<rocket>().seek(Vector3.zero);
        Engine.Frame();
        Assert.Equal(4950f, near.health);   // radius 1 + 5
        Assert.Equal(5000f, far.health);
        Engine.Frame();
        // The rocket that exploded in the previous frame is destroyed by the next one.
        Assert.True(go == null);
        AssertNoErrors();
    }

    [Fact]
    public void AbilityMisile_ExplodesOnAnEnemy_OrAfterAWhileOnAnythingElse()
    {
        Level();
        // One enemy sits where the first and third missiles are placed; the other sits 2 units
        // from the wall, inside a radius of 2.
        EnemyAI onHit = Enemy(5f), nearWall = Enemy(2f, 10f);
        GameObject wall = Make("Wall", null, 0f, 10f);
        wall.AddComponent<Collider2D>();
        Wake(wall);
        // The rock has no enemy near it, so the fourth missile only shows the delayed removal.
        Wake(Make("Rock", null, 0f, -10f)).AddComponent<Collider2D>();
        // The first and third missiles start on the enemy; the second starts on the wall, and the
        // fourth, with no radius, starts on the rock.
        AbilityMisile first = Misile(5f, 0f), second = Misile(0f, 10f), third = Misile(5f, 0f, 0f), fourth = Misile(0f, -10f, 0f);
        Engine.Frame();
        Assert.Equal(4900f, onHit.health);   // the first's explosion, the third (no radius) on the enemy it hits
        Assert.True(first == null && third == null);
        Assert.Equal(5000f, nearWall.health);
        // Within a second the missile on the wall explodes, dealing 50 to the enemy at distance 2:
        // 4950.
        Engine.Run(1f);
        Assert.Equal(4950f, nearWall.health);
        Assert.True(second == null && fourth == null);
        AssertNoErrors();

        static AbilityMisile Misile(float x, float y, float radius = 2f)
        {
            GameObject go = Make("Misile", null, x, y);
            go.AddComponent<Collider2D>().isTrigger = true;
            AbilityMisile m = go.AddComponent<AbilityMisile>();
            // A radius of 0 damages only the enemy the missile touches.
            m.ExplosionRadius = radius;
            m.impactEffect = Engine.Prefab("Impact");
            Wake(go);
            return m;
        }
    }

    [Fact]
    public void ProyectileAbility_ClickFiresTheBurst_ThenReloads()
    {
        GameObject projectile = Engine.Prefab("Misile");
        // The tag lets FindGameObjectsWithTag count the fired copies, though that call only finds
        // active objects.
        projectile.tag = "Misile";
        GameObject go = Make("Launcher");
        ProyectileAbility launcher = go.AddComponent<ProyectileAbility>();
        launcher.projectile = projectile.AddComponent<Rigidbody2D>();
        launcher.bulletSpawn = go.transform;
        // A burst of three shots 0.5 s apart, then a 2 s reload.
        launcher.maxAmmo = 3; launcher.fireRate = 0.5f; launcher.reloadTime = 2f;
        Wake(go);
        Engine.Frame();
        Click(); Click();   // the second click comes while the burst is on: no second burst
        Engine.Run(1.2f);
        // 1.2 s covers the whole burst of three shots.
        GameObject[] shots = GameObject.FindGameObjectsWithTag("Misile");
        Assert.Equal(3, shots.Length);
        Assert.True(shots[0].GetComponent<Rigidbody2D>().velocity.x > 0f);
        // A click during the reload fires nothing, so the count stays at 3.
        Engine.Run(1.3f); Click(); Engine.Run(0.5f);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Misile").Length);   // reloading
        // Once the reload is over, a click fires a second burst of three: 6 in all.
        Engine.Run(1f); Click(); Engine.Run(1.2f);
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("Misile").Length);
        AssertNoErrors();
    }
}
