using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives one pooled enemy. It walks left, attacks the base or defences, and on death or despawn it
/// leaves the wave counters and returns to the pool with SetActive(false).
/// </summary>
public class EnemyAI : MonoBehaviour
{
    public static userData UserData;

    [Header("Enemy Attributes")]
    public float startHealth = 500f; //Enemy amount of starting Life
    public float health; //Enemy amount of living Life
    public float meleeDamage = 5f; //Single attack damage dealt by enemy at each fireRate
    public float fireRate = 5f; //Represents attacks time on conds
    private float fireCountDown; //Represents the timer in between attacks
    private float fireCountDown2;
    public float TimeToDie = 0.5f; //Time to die after being killed, simple delay to make the enemy stay on screen for half a second
    public float ExplosionRadius; //Radius size of explossion if unit is exploder, it will cause damage to all enemie units

    //Ammo SETUP
    [Header("Ammo")]
    public float maxAmmo = 15; // Max amount of ammo
    [Header("Animation Attack Times")]
    public float AnimationFireIn; //Time to trigger "fire" function at animation = FireRate
    public float AnimationFireOut; //Delay for "Play" Attack Sound
    private float currentAmmo; //Represents the actual amount of ammo at provide
    public float reloadTime = 3; // Time to Reload
    private bool isReloading; //Ammo Var

    //Enemy Type
    [Header("Enemy Type")]
    public bool isMeleeUnit = true; //True or false for melee, non ranged units
    public bool isRangedUnit; //Unit can attack at a far distance (RangedUnit Bool)
    public bool isRangedUnit1Shoot; //Unit Can attack like RangedUnit, but with a Laser attack, a short ray is enabled quickly
    public bool isFlyerUnit; //Object will fly at an airborne height, and will attack only flyer defence units
    public bool isExplosive; //Object will explode when pos = defence node and cause damage to such
    public bool isGrabonoid; //Object will grab one object from base range and destroy it to the beginning, health and other stuff is stored.
    [HideInInspector]
    public float speed; //Holds speed value to be imported on the next value
    [HideInInspector]
    public float slowSpeed = 2f; //Enemy moving speed when slowed down
    public float startSpeedmin = 0.2f; //Minimum random starting speed
    public float startSpeedmax = 0.2f; //Maximum random starting speed

    //Enemy Setup
    [Header("Enemy Stuff")]
    private SpriteRenderer m_SpriteRenderer; //enemy sprite renderer var
    [Range(1f, 20f)]
    public float Mass; //Variable that goes from 1 to 20, it will represent the object mass, which will affekt the death by knockback mechanic
    public GameObject[] DeathSprite; //Sprite to show when object dies, to make the corpse look
    public Image heathbar; //Represents the visual health sprite, it will lower with time due to the death mechanic
    private float ONUPayUpgrade; //Represents the money extra earned by the "Extra credits" upgrade
    public GameObject bulletPrefab; //Prefab projectile that the enemy will throw
    public GameObject rayprefab; //Prefab Laser attack that the enemy will throw
    public Transform firePoint; //Transform point from where the projectile or laser beam will be spawned
    public GameObject hitFX; //Prefab that holds the hit animation FX 
    private Animator animator; //object Animator
    [Header("Enemy Setup")]
    public string RangePoint = "Range1";
    public float inGameValue;
    public int minGoldPay;
    public int maxGoldPay = 2;
    private int gold_paid;
    public static ChequeoDeMejorasCompradas TechStatus;
    private bool isFreeze; //Represents the Freeze effect, when a unit is being slowed down
    private bool isAttacking; //Represents when an unit is actually attacking
    [HideInInspector]
    public bool isDead; //True death instead of life to start playing after death animation has played
    private DamageableObject building;
    private bool isColliding; //works properly to make the unit not attack until it's located on some defence, if another unit is currently attacking on some place, it won't be called
    private Node Node;
    [HideInInspector]
    public bool isActive;

    //Audio
    [Header("Audio")]
    public string AudioDeathName; //Audio to play on object death
    public Sound AudioAttack; //Audio played on attack
    public AudioSource AudioSource; //Audio Source played on attack

    //Death Sprite
    private int randDeathSpritesObj; //Spawns 1 random corpse sprite of the correspondant DeathSprite Array

    //CamShake
    public bool Shake = true;
    [Header("Camshake")]
    public bool DoShake = false;
    public float camShakeAmt = 0.1f; //Camera shake amount
    private CameraShake camShake; //Object Camera shake

    //SlowModificator
    private int SlowModificator = 2;

    /// <summary>
    /// Runs on every reuse from the pool, so all per-life state is reset here rather than in Start.
    /// </summary>
    private void OnEnable()
    {
        isActive = true; //To spawn
        isFreeze = false; //To move again
        isDead = false;
        isAttacking = false;
        currentAmmo = maxAmmo; //Checks ammo at maximum on start
        DifficultLevelSetup();
        animator = GetComponent<Animator>(); //Gets animator component
        animator.SetTrigger("EnemyWalk");
        // Both counters go up whatever the game mode. Every way out of a life must bring both down
        // exactly once, through Die or LeaveEnemiesAlive.
        WaveSpawnerSurvival.EnemiesAlive++;
        WaveSpawner.EnemiesAlive++;
        // The float Random.Range includes both ends. With the defaults 0.2 and 0.2, speed is
        // always 0.2.
        speed = Random.Range(startSpeedmin, startSpeedmax); //Gives a random speed for each unit, so it looks more dynamic
        // The int Random.Range excludes the upper bound. With minGoldPay 0 and maxGoldPay 2, a
        // kill pays 0 or 1 gold.
        gold_paid = Random.Range(minGoldPay, maxGoldPay);
    }

    private float inspectorHealth; //startHealth as set in the inspector: the difficulty scales it once, not at each spawn
    /// <summary>
    /// Awake runs before the first OnEnable, so inspectorHealth is set before DifficultLevelSetup
    /// reads it.
    /// </summary>
    private void Awake()
    {
        inspectorHealth = startHealth;
    }

    /// <summary>
    /// Scales from inspectorHealth, so repeated calls give the same result. With 500 in the
    /// inspector: easy 425, normal 500, hard 625. For level 0, any level outside 1..3, or no
    /// userData, startHealth and health are left as they were.
    /// </summary>
    private void DifficultLevelSetup()
    {
        UserData = userData.Instance;
        if (UserData != null)
        {
            if (userData.DifficultyLevel == 0)
            {
                Debug.Log("Error: No difficult Level selected, whaaat?");
                return; //doesnt execute
            }
            if (userData.DifficultyLevel == 1)
            {
                //Easy
                startHealth = inspectorHealth * 0.85f;
                health = startHealth;
            }
            if (userData.DifficultyLevel == 2)
            {
                //Normal
                startHealth = inspectorHealth * 1f;
                health = startHealth;
            }
            if (userData.DifficultyLevel == 3)
            {
                //Hard
                startHealth = inspectorHealth * 1.25f;
                health = startHealth;
            }
        }
        else
        {
            Debug.Log("Error: UserData not Loaded EnemyAI");
            return;
        }

    }

    /// <summary>
    /// Runs once, after the first OnEnable. The bounty multiplier set here is kept for every later
    /// reuse from the pool.
    /// </summary>
    private void Start()
    {
        // Harmless to repeat after OnEnable, since the scaling always starts from inspectorHealth.
        DifficultLevelSetup();
        if (DoShake)
        {
            // camShake is needed by every DoShake branch in the grab coroutines.
            camShake = GameMaster.gm.GetComponent<CameraShake>(); //Checks the camera
            if (camShake == null)
            {
                Debug.LogError("No camShake en Game Master, Gm object");
            }
        }
        isActive = false;
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
        speed = Random.Range(startSpeedmin, startSpeedmax); //Generates a random number in scenario to fix enemy group movemente
        TechStatus = ChequeoDeMejorasCompradas.Instance;
        // The kill money multiplier starts at 1. Mk1 adds 0.2 and mk2 adds 0.3, so both give 1.5;
        // an inGameValue of 10 then pays 15.
        ONUPayUpgrade = 1; //Sets start value of green input at default
        if (TechStatus != null)
        {
            if (TechStatus.ONUBountymk1 == 0)
            {
                ONUPayUpgrade = ONUPayUpgrade; //remains the same, not buyed
            }
            else if (TechStatus.ONUBountymk1 == 1)
            {
                ONUPayUpgrade += 0.2f;
            }

            if (TechStatus.ONUBountymk2 == 0)
            {
                ONUPayUpgrade = ONUPayUpgrade; //remains the same, not buyed
            }
            else if (TechStatus.ONUBountymk2 == 1)
            {
                ONUPayUpgrade += 0.3f;
            }

        }
        else Debug.Log("No esta levantando user data ONU MONEY" + TechStatus);
    }

    /// <summary>
    /// Recoil is damage / 240 / Mass. A 120 hit pushes a Mass 1 unit 0.5 right and a Mass 20 unit
    /// 0.025.
    /// </summary>
    public void TakeDamage (float damageAmount) //Takes damage and substracts it from enemy's health
    {
        health -= damageAmount;
        transform.Translate(Vector3.right * damageAmount/240/Mass); //object recoils back depending of mass object and damage taken
        // isDead makes Die run once, so the counters and gold are not changed twice by hits
        // landing during the death delay.
        if (health <= 0 && !isDead) //If health reaches 0 or below, and death bool is not active just to make sure
        {
            isDead = true;
            isAttacking = false;
            Die();
        }
    }

    /// <summary>
    /// Each step moves speed / SlowModificator left. The normal divisor of 2 gives 0.1 per step at
    /// speed 0.2; the SlowDown divisors of 5 and 8 give 0.04 and 0.025.
    /// </summary>
    private void FixedUpdate()
    {
        transform.Translate(Vector3.left * speed/SlowModificator); //Normal Side scrolling enemy moving direction for projectile
        // z follows y, so depth order follows screen height; y 100 gives z 20.
        transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y * 0.2f); // z pos, so the enemy renders from back to front depending of health y pos

        // Cleared every step and set again by OnTriggerStay2D. The flyer attack loop stops once no
        // DamageableObject trigger keeps it set.
        isColliding = false;

        if (isFreeze)
        {
            ImFreeze(); //If frozen, do Freeze function
        }

        // The move above has already run, so a reloading unit still moves if its speed is not
        // zero.
        if (isReloading) //Reload
        {
            animator.SetTrigger("EnemyIdle");
            return;
        }

        // Ammo only drops in RangeAttack and RayAttack, so melee units never reload.
        if (currentAmmo <= 0)
        {
            StartCoroutine(Reload());
            return;
        }

        if (isAttacking)
        {
            
            if (fireCountDown <= 0f && !isRangedUnit && !isDead) // For basic melee units and flying
            {
                MeleeAttackBASE();
            
                // With fireRate 5 a melee unit hits the base every 0.2 s.
                fireCountDown = 1f / fireRate; //Counter for attacks
                // An explosive unit dies after its first base hit. The return skips the health bar
                // update for this step.
                if (isExplosive)
                {
                    Die();
                    return;
                }
            }
            
            if (fireCountDown <= 0f && !isRangedUnit && !isDead) // For basic melee units and flying
            {
                MeleeAttackDamageableObject(building);
                fireCountDown = 10f / fireRate; //Counter for attacks
            }
            

            if (fireCountDown <= 0f && isRangedUnit && !isDead) //For ranged units 
            {
                StartCoroutine(RangeAttack());
                fireCountDown = 1f / fireRate; //Counter for attacks on this clause
            }

            // The laser has its own countdown. A unit that is both ranged and laser runs the two
            // timers independently.
            if (fireCountDown2 <= 0f && isRangedUnit1Shoot && !isDead) //For ranged units 1 shoot (no big detection radius)
            {
                StartCoroutine(RayAttack());
                fireCountDown2 = 1f / fireRate; //Counter for attacks on this clause
            }
        }
        // Overkill gives a negative ratio, which Image.fillAmount clamps to an empty bar.
        heathbar.fillAmount = health / startHealth; // with this function, we create a dynamic effect that causes heath sprite to lower with time (not only on damage taken)

        // The countdowns keep falling while not attacking, so the first attack fires on the step
        // isAttacking turns on.
        fireCountDown -= Time.deltaTime; //Each frame dont create an attack instantly, do it on given fire rate
        fireCountDown2 -= Time.deltaTime; //Same but in this one, it's independent of the first one. Created for units that require range, then range + attack
    }

    /// <summary>
    /// A grabonoid returns on its first matched tag, so it never reaches the melee or SlowDown
    /// handling below for those tags. Other tags, such as SlowDownTrap, still fall through.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (isGrabonoid) //If enemy is set to grab an object on detection
        {
            DamageableObject GrabObject = other.GetComponent<DamageableObject>(); //On Trigger Enter, we detect a bulding type object, for action
            if (other.CompareTag("DamageableObject") && GrabObject.isDefence && isGrabonoid) //Casts if the object detected has damageable object comp and the correct tag
            {
                if (GrabObject.isDefence || GrabObject)
                {
                    Debug.Log("Gabronoid ES grabonoid");
                    animator.SetTrigger("EnemyIdle");
                    if (AudioAttack.name != null && isGrabonoid)
                    {
                        PlayAttackSound();
                    }
                    // this entire clause allows the bool on activation => GrabonoidAttack function = to grab the object before the melee function
                    StartCoroutine(GrabonoidAttack(GrabObject));
                    return;
                }
            }
            // The Trap tag is read as a TurretTramp.
            if (other.CompareTag("Trap")) //Same clause strcuture than before, but for turret object
            {
                TurretTramp GrabTurret = other.GetComponent<TurretTramp>();
                animator.SetTrigger("EnemyIdle");
                Debug.Log("GRAB torre " + GrabTurret);
                if (AudioAttack.name != null && isGrabonoid)
                {
                    PlayAttackSound();
                }
                StartCoroutine(GrabonoidAttackTurret(GrabTurret));
                return;
            }
            if (other.CompareTag("SlowDown")) //Same clause strcuture than before, but for Grinder object
            {
                TrapAbility GrabGrinder = other.GetComponent<TrapAbility>();
                animator.SetTrigger("EnemyIdle");
                Debug.Log("GRAB torre " + GrabGrinder);
                if (AudioAttack.name != null && isGrabonoid)
                {
                    PlayAttackSound();
                }
                StartCoroutine(GrabonoidAttackGrinder(GrabGrinder));
                return;
            }
            if (other.CompareTag("Base")) //Same clause strcuture than before, but for Base object, as it's not a Damageable object
            {
                animator.SetTrigger("EnemyIdle");
                Debug.Log("Attack Base GRAB");
                if (AudioAttack.name != null && isGrabonoid)
                {
                    PlayAttackSound();
                }
                StartCoroutine(GrabonoidAttackBASE());
                return;
            }
        }

        //Else
        if (!isRangedUnit && other.CompareTag("Base") && !isDead) //For melee units attack condition Base detected, then attack
        {
            isAttacking = true;
        }

        // Ranged and laser units start attacking when they reach the collider tagged with their
        // RangePoint.
        if (isRangedUnit || isRangedUnit1Shoot) //For ranged units or ranged units 1 shoot
        {
            if (!isGrabonoid && other.CompareTag(RangePoint)) //Range detected, for non grabonoid version
            {                
                // waiter uses the int Random.Range(0, 5), so the stop comes after 0 to 4 whole
                // seconds. isAttacking is set at once, so shooting starts before the unit stops.
                StartCoroutine(waiter()); //Makes enemy wait for 0 to 5seconds to start attacking, so enemies seem more strategic
                isAttacking = true;
            }
        }

        if (other.CompareTag("DamageableObject") && !isGrabonoid) //Damageable object comp, attacks also
        {
            DamageableObject building = other.GetComponent<DamageableObject>();

            if (!isColliding) //Area check, this enables the colliding so the enemy actually starts attacking on site
            {
                isColliding = true;
            }
            // Explode already calls Die. The isDead check keeps Die from running twice.
            if (isExplosive)
            {
                Explode(building); //If object, is set to explosive, explode will happen when detecting a defence node
                if (!isDead)
                {
                    Die(); //Bool to make sure is set to true and AudioDeath is locked with "Death Function"
                }
                return;
            }
            // Defences get the attack loop with animation and sound; other damageable objects get
            // the silent loop.
            if (building != null && building.isDefence && isColliding)
            {
                StartCoroutine(MeleeAttackDamageableObjectDefence(building));
                                
            }
            else if (building != null && !building.isDefence)
            {
                StartCoroutine(MeleeAttackDamageableObject(building));
            }

        }

        // Trap and effect triggers
        if (other.CompareTag("SlowDown") && !isFlyerUnit)
        {
            //Power Grinder upgrades
            if (TechStatus.GrinderStopingPowerMk1 == 0)
            {
                SlowModificator = 5;
            }
            else if (TechStatus.GrinderStopingPowerMk1 == 1)
            {
                SlowModificator = 8;
            }
        }
        if (other.CompareTag("SlowDownTrap"))
        {
            // FixedUpdate calls ImFreeze on every step while this stays set.
            isFreeze = true; //makes unit Freeze :D if on CI trap
        }
    }

    
    /// <summary>
    /// Called every physics step while frozen, so the freeze trigger is set again each step. Speed
    /// 0 and a divisor of 20 hold the unit still.
    /// </summary>
    public void ImFreeze()
    {
        isFreeze = true;
        animator.SetTrigger("EnemyFreeze");
        speed = 0; //stops unit in place
        SlowModificator = 20; //Boosts slowmodificator so it make sure unit stays in place while frozen.
        isAttacking = false;
    }
    /// <summary>
    /// Gives a fresh random speed instead of the one held before the freeze.
    /// </summary>
    public void ImNOTFreeze()
    {
        isFreeze = false;
        animator.SetTrigger("EnemyWalk");
        speed = Random.Range(startSpeedmin, startSpeedmax); //Reasign speed when unfreeze to continue moving
        SlowModificator = 2;
    }

    private void OnTriggerStay2D(Collider2D other) //FixedUpdate clears the colliding each physics step, so it is set again while the unit stays on a defence
    {
        if (other.CompareTag("DamageableObject"))
        {
            isColliding = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision) //Removes speed slow to continue moving, this enables for when the enemy leaves some area of detection
    {
        if (collision.CompareTag("SlowDownTrap"))
        {
            isColliding = false;
            isFreeze = false;
            ImNOTFreeze();
        }
        if (collision.CompareTag("SlowDown"))
        {
            isColliding = false;
            animator.SetTrigger("EnemyWalk");
            SlowModificator = 2;
        }
        // Walking only resumes if the leave happens between attacks, with fireCountDown at or
        // below 0.
        if (collision.CompareTag("DamageableObject") && fireCountDown <= 0f && !isGrabonoid)
        {
            isColliding = false;
            animator.SetTrigger("EnemyWalk");
            SlowModificator = 2;
        }
        if (collision.CompareTag("Base"))
        {
            isAttacking = false;
            animator.SetTrigger("EnemyWalk");
            SlowModificator = 2;
            // The speed after leaving the base is the minimum, not a new random value.
            speed = startSpeedmin;
        }
    }

    #region Melee Attack Base normal
    /// <summary>
    /// Searches the scene for a Base on every hit, and stops the unit so it stays on the base.
    /// </summary>
    public void MeleeAttackBASE()
    {
        animator.SetTrigger("EnemyAttack"); //Melee attack animation trigger
        Base theBase = (Base)FindObjectOfType(typeof(Base)); //on Base object search + equal
        theBase.TakeDamageBase(meleeDamage); //universal float variable so the Enemy does X damage to base
        if (AudioAttack.name != null && !isGrabonoid)
        {
            PlayAttackSound();
        }
        speed = 0; //stops unit on base to attack
    }
    #endregion

    #region Melee Attack Base Grabonoid style 
    /// <summary>
    /// Timeline: hit FX and base damage after AnimationFireIn + 0.8 s, then despawn 0.7 s later.
    /// </summary>
    private IEnumerator GrabonoidAttackBASE() //On GRABONOID style, attack is delayed due to animation required
    {        
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f); //Camera shake

        if (animator)
        {
            animator.SetTrigger("EnemyAttack"); //Melee attack animation trigger
        }

        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);
        speed = 0; //Stops unit to atack on base

        yield return new WaitForSeconds(AnimationFireIn); //Delay to play audio at Melee attack with Grabonoid
        animator.SetTrigger("EnemyAttack"); //Melee attack animation trigger        
        

        yield return new WaitForSeconds(0.8f);
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);

        GameObject effectIns = ObjectPooler.SharedInstance.GetPooledObject(hitFX.name); //Activates a pooler FX
        Debug.Log("Attack Base GRAB 2"); //Test
        if (effectIns != null)
        {
            // The FX sits 50 units left and 25 up from the enemy.
            Vector3 fxOffset = new Vector3(-50f, 25f, 0); //Modifier for Attack FX pos axis X and Y
            effectIns.transform.position = transform.position + fxOffset; //sets position enemy position + FX (which is diisplayed below)
            effectIns.transform.rotation = Quaternion.identity; // Sets rotation to 0
            effectIns.SetActive(true); //Activates FX execution            
        }

        Base theBase = (Base)FindObjectOfType(typeof(Base)); //on Base object search + equal, allows to make damage on next line
        theBase.TakeDamageBase(meleeDamage);
        yield return new WaitForSeconds(0.7f); //0.7f seconds delay to sync with animation FX 
        // Must come before the despawn so the counters drop once, and not at all if Die already
        // dropped them.
        LeaveEnemiesAlive();
        gameObject.SetActive(false); //After the entire event, this despawns
        animator.SetTrigger("EnemyAttack"); //Melee attack animation trigger        
        if (DoShake) camShake.Shake(camShakeAmt, 0.15f);
    }
    #endregion

    #region Attack Defences
    /// <summary>
    /// Each hit takes AnimationFireIn + AnimationFireOut. With 0.5 and 0.5, meleeDamage lands once
    /// a second. The Unity null check ends the loop once the building is destroyed. A ground laser
    /// unit skips both loops.
    /// </summary>
    public IEnumerator MeleeAttackDamageableObjectDefence(DamageableObject building)
    {
        if (isFlyerUnit) //Powah of FLYING
        {
            // Flyers stop as soon as they leave the defence trigger.
            while (building && isColliding) // Flyers will atack on a infinite loop of death until there's no more buildings in their way
            {
                animator.SetTrigger("EnemyAttack");
                Debug.Log("Enemy Attack Defence!");
                yield return new WaitForSeconds(AnimationFireIn); //Delay for Attack sound
                if (AudioAttack.name != null && !isGrabonoid)
                {
                    PlayAttackSound();
                }
                building.TakeDamage(meleeDamage); //building takes damage with given function
                yield return new WaitForSeconds(AnimationFireOut); //Delay to allow the audio attack to be displayed                
            }
        }
        else if (!isFlyerUnit && !isRangedUnit1Shoot) // if not flying and not ranged with detection, it will execute below code
        {
            // Ground units ignore isColliding and keep hitting until the building is gone.
            while (building) // Not flying nor laser units will atack in SEARCH AND KILL mode: till nothing is alive to kill. 
            {
                animator.SetTrigger("EnemyAttack");
                yield return new WaitForSeconds(AnimationFireIn);
                if (AudioAttack.name != null && !isGrabonoid)
                {
                    PlayAttackSound();
                }
                building.TakeDamage(meleeDamage);
                yield return new WaitForSeconds(AnimationFireOut);
            }
        }
        animator.SetTrigger("EnemyWalk"); //resumes walking after delay has happened
    }
    #endregion

    #region Attack Defences No AUDIO
    /// <summary>
    /// The same timing as the defence attack, without animation or sound.
    /// </summary>
    public IEnumerator MeleeAttackDamageableObject(DamageableObject building)
    {
        if (isFlyerUnit) //Powah of FLYING no Audio
        {
            while (building && isColliding)
            {
                yield return new WaitForSeconds(AnimationFireIn);
                building.TakeDamage(meleeDamage);
                yield return new WaitForSeconds(AnimationFireOut);
            }
        }
        else if (!isFlyerUnit) // if not flying, it will execute below code
        {
            while (building)
            {
                yield return new WaitForSeconds(AnimationFireIn);
                building.TakeDamage(meleeDamage);
                yield return new WaitForSeconds(AnimationFireOut);
            }
        }
    }
    #endregion

    #region Explode attack
    /// <summary>
    /// Only objects tagged DamageableObject trigger anything. Die deactivates the unit about
    /// TimeToDie + 0.04 s later, which stops the started attack coroutine, so only hits due before
    /// then land.
    /// </summary>
    public void Explode(DamageableObject building)
    {
        if(building.tag == "DamageableObject")
        {
            animator.SetTrigger("EnemyAttack");
            StartCoroutine(MeleeAttackDamageableObjectDefence(building));
            Debug.Log("BOOM! OBJECT");
            if (!isDead)
            {
                Die();
            }
            return;
        }
    }
    #endregion

    #region Ranged Attack ClassicSprite
    /// <summary>
    /// Ammo is spent even when the pool returns no bullet. With maxAmmo 15 a unit fires 15 times,
    /// then reloads.
    /// </summary>
    private IEnumerator RangeAttack()
    {
        animator.SetTrigger("EnemyAttack");
        yield return new WaitForSeconds(AnimationFireIn); //Delay for the Audio to be played at the correct time of the animation
        if (AudioAttack.name != null && !isGrabonoid)
        {
            PlayAttackSound();
        }
        GameObject bulletGO = ObjectPooler.SharedInstance.GetPooledObject(bulletPrefab.name); //Does a pooler for the incoming attack sprite, this to allow more units on scene, due to less bandwidth and more performance
        currentAmmo -= 1; //discount of amount of ammo each time that unit shoots, so it comes to a limit and it has to reload.
        if (bulletGO != null)
        {
            bulletGO.transform.position = firePoint.position; //Sets bullet or projectile on enemy's firepoint of transform
            bulletGO.transform.rotation = firePoint.rotation; //Firepoint rotation, for small animation purpose
            bulletGO.SetActive(true);
        }
        //Wait seconds set to continue with the animation
        yield return new WaitForSeconds(AnimationFireOut);
    }
    #endregion

    #region Ranged Attack 1 Shot Laser Version
    /// <summary>
    /// One shot takes AnimationFireIn + 2 × AnimationFireOut. The laser object stays on for one
    /// AnimationFireOut.
    /// </summary>
    private IEnumerator RayAttack()
    {
        speed = 0; //stop unit
        animator.SetTrigger("EnemyAttack");
        Debug.Log("SHOOT!");
        yield return new WaitForSeconds(AnimationFireIn);
        rayprefab.SetActive(true);//Same as non-Laser version, but activates a gameobject with a Laser, instead of another pooled bullet
        if (AudioAttack.name != null && !isGrabonoid)
        {
            PlayAttackSound();
        }
        currentAmmo -= 1;
        
        //Wait seconds set to continue with the animation
        yield return new WaitForSeconds(AnimationFireOut);
        rayprefab.SetActive(false);
        yield return new WaitForSeconds(AnimationFireOut);
    }
    #endregion

    #region Grabunoid Attack 
    /// <summary>
    /// Setting isRangedUnit keeps the melee branches in FixedUpdate and the Base melee check from
    /// running during the grab.
    /// </summary>
    private IEnumerator GrabonoidAttack(DamageableObject building)
    {
        Node = building.GetComponentInParent<Node>();
        isRangedUnit = true;
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);

        if (animator)
        {
            animator.SetTrigger("EnemyAttack");
        }
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);

        GameObject Defensa = building.transform.gameObject;

        speed = 0;//Stop unit to be the grabonoid!

        yield return new WaitForSeconds(AnimationFireIn); //Where audio is activated
        animator.SetTrigger("EnemyAttack"); //Melee attack animation trigger        
        

        // The defence is removed AnimationFireIn + 0.8 s after contact. If it is already gone,
        // only the despawn follows.
        yield return new WaitForSeconds(0.8f); //Allow delay from grab to attack, to match the animation FX
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);
        if (building) //call HitFX function and camshake, destroy defence and re camshake
        {
            HitFX(building);
            if (DoShake) camShake.Shake(camShakeAmt, 0.1f);
            Destroy(Defensa);
            if (DoShake) camShake.Shake(camShakeAmt, 0.1f);
            
        }
        // The unit despawns 0.7 s after the grab whether or not a defence was removed.
        yield return new WaitForSeconds(0.7f); //Simple delay to despawn after ALL that happened, 0.7f to match the FX of hit
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);
        LeaveEnemiesAlive();
        gameObject.SetActive(false); //Despawns the object 
        yield return new WaitForSeconds(0.7f);
        animator.SetTrigger("EnemyAttack");
        if (DoShake) camShake.Shake(camShakeAmt, 0.15f);
    }
    #endregion

    #region GrabonoidAttack turret
    /// <summary>
    /// Same timeline as GrabonoidAttack: removal at AnimationFireIn + 0.8 s, despawn 0.7 s later.
    /// </summary>
    private IEnumerator GrabonoidAttackTurret(TurretTramp building) //Same function, but with turret type object detection
    {
        isRangedUnit = true;
        Node = building.GetComponentInParent<Node>();
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);

        if (animator)
        {
            animator.SetTrigger("EnemyAttack");
        }
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);

        GameObject Defensa = building.transform.gameObject;

        speed = 0;

        yield return new WaitForSeconds(AnimationFireIn);
        animator.SetTrigger("EnemyAttack"); //Melee attack animation trigger        
        

        yield return new WaitForSeconds(0.8f);
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);
        if (building)
        {
            HitFXTurret(building);
            if (DoShake) camShake.Shake(camShakeAmt, 0.1f);
            Destroy(Defensa);
            if (DoShake) camShake.Shake(camShakeAmt, 0.1f);

        }
        yield return new WaitForSeconds(0.7f);
        LeaveEnemiesAlive();
        gameObject.SetActive(false);
        animator.SetTrigger("EnemyAttack");
        if (DoShake) camShake.Shake(camShakeAmt, 0.15f);
    }
    #endregion

    #region GrabonoidAttack Grinder
    private IEnumerator GrabonoidAttackGrinder(TrapAbility building) //Same as Turret version, but object detected is Grinder type
    {
        Node = building.GetComponentInParent<Node>();
        isRangedUnit = true;
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);

        if (animator)
        {
            animator.SetTrigger("EnemyAttack");
        }
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);

        GameObject Defensa = building.transform.gameObject;

        speed = 0;

        yield return new WaitForSeconds(AnimationFireIn);
        animator.SetTrigger("EnemyAttack"); //Melee attack animation trigger        
        

        yield return new WaitForSeconds(0.8f);
        if (DoShake) camShake.Shake(camShakeAmt, 0.1f);
        if (building)
        {
            HitFXGrinder(building);
            if (DoShake) camShake.Shake(camShakeAmt, 0.1f);
            Destroy(Defensa);
            if (DoShake) camShake.Shake(camShakeAmt, 0.1f);

        }
        yield return new WaitForSeconds(0.7f);
        LeaveEnemiesAlive();
        gameObject.SetActive(false);
        animator.SetTrigger("EnemyAttack");
        if (DoShake) camShake.Shake(camShakeAmt, 0.15f);
    }
    #endregion

    #region Death Object
    private void LeaveEnemiesAlive() //A grabonoid that despawns leaves the enemies counts, as Die does, unless it already died while grabbing
    {
        if (isDead) return;
        WaveSpawner.EnemiesAlive--;
        WaveSpawnerSurvival.EnemiesAlive--;
    }

    /// <summary>
    /// Counters and gold change at once. Money and the corpse wait in KillOnAnimationEnd.
    /// </summary>
    private void Die()
    {
        isFreeze = false; //If frozen, resists modo on to Unactive the object
        isActive = false; //Despawns after death
        isDead = true; //To not launch more than 1 function

        WaveSpawner.EnemiesAlive--; //Subtract of enemiesonScreen, so the map can bring more waves
        WaveSpawnerSurvival.EnemiesAlive--; //Same as before, but with Survival, another game mode
        GameManager.GoldToAdd += gold_paid;
        GameManager.killCount++; //Kills counter for score

        if (AudioDeathName != null) //Audio played per object
        {
            AudioManager.instance.Play(AudioDeathName);
        }
        animator.SetTrigger("EnemyDeath");
        StartCoroutine(KillOnAnimationEnd());
    }

    /// <summary>
    /// Pays money and spawns the corpse, then deactivates. With TimeToDie 0.5 that is about 0.54 s
    /// after death. If the object is deactivated earlier, the coroutine stops and neither happens.
    /// </summary>
    private IEnumerator KillOnAnimationEnd() 
    {
        isFreeze = false;
        yield return new WaitForSeconds(TimeToDie); // Wait n seconds

        PlayerStats.Money += inGameValue*ONUPayUpgrade; //Adds the money after death occurs, upgrades do modificator
        float test = inGameValue * ONUPayUpgrade; //In case I need to show the variable in the log
        yield return new WaitForSeconds(0.02f);

        // DeathSprite must hold at least one prefab. The int Random.Range excludes Length, so the
        // index runs 0..Length-1.
        randDeathSpritesObj = Random.Range(0, DeathSprite.Length); //Created a random number in relation to array of Deathanims, so it calls random corpse objects
        GameObject enemyDeathSprite = Instantiate(DeathSprite[randDeathSpritesObj], gameObject.transform.TransformPoint(0f, 0f, 0f), this.gameObject.transform.rotation); // spawns corpse sprite, with correspondant position and rotation relative to object

        yield return new WaitForSeconds(0.02f);
        gameObject.SetActive(false);
        #endregion
    }
    private IEnumerator waiter() //simple function to make enemies wait between 0 and 5 seconds so they dont atack simultaenously
    {
        int wait_time = Random.Range(0, 5);
        yield return new WaitForSeconds(wait_time);
        speed = 0;
    }
    #region Reload Function
    /// <summary>
    /// Unavailable for 0.3 + reloadTime seconds, 3.3 with the defaults. The laser then waits a
    /// further 5 s.
    /// </summary>
    private IEnumerator Reload()
    {
        yield return new WaitForSeconds(0.3f);
        isReloading = true;
        fireCountDown2 = 1f;

        animator.SetTrigger("EnemyIdle");

        yield return new WaitForSeconds(reloadTime);
        currentAmmo = maxAmmo;
        fireCountDown2 = 5f;
        isReloading = false;
    }
    #endregion

    #region AudioPlayer
    private void PlayAttackSound() //Stablished a scriptable Object with multiple varaibles so you can play with audios, fine twitch them and create diferent sounds at clipping (like firing)
    {
        if (AudioSource)
        {
            AudioAttack.source = AudioSource;
            // Variance is split around 1. Volume 1 with variance 0.2 gives 0.9 to 1.1; pitch works
            // the same way.
            AudioAttack.source.volume = AudioAttack.volume * (1 + Random.Range(-AudioAttack.volumeVariance / 2, AudioAttack.volumeVariance / 2));
            AudioAttack.source.pitch = AudioAttack.pitch * (1 + Random.Range(-AudioAttack.pitchVariance / 2, AudioAttack.pitchVariance / 2));
            AudioAttack.source.Play();
        }
        
    }
    #endregion

    #region HitFX
    private void HitFX(DamageableObject building) //Function to generate the explossion ani object kinda
    {
        GameObject effectIns = ObjectPooler.SharedInstance.GetPooledObject(hitFX.name); //Does a pooler for the incoming HitFX, this to allow more units on scene, due to less bandwidth and more performance
        if (effectIns != null)
        {
            effectIns.transform.position = building.transform.position; //positions on building object
            effectIns.transform.rotation = building.transform.rotation; //positions rot adv
            effectIns.SetActive(true); //Activates only when this clause has completed, to not entirely run the variables
        }

    }
    #endregion  

    #region FX version Turret
    private void HitFXTurret(TurretTramp building) //Same as above but with turret type
    {
        GameObject effectIns = ObjectPooler.SharedInstance.GetPooledObject(hitFX.name);
        if (effectIns != null)
        {
            effectIns.transform.position = building.transform.position;
            effectIns.transform.rotation = building.transform.rotation;
            effectIns.SetActive(true);
        }

    }
    #endregion

    #region FX version Grinder
    private void HitFXGrinder(TrapAbility building) //Same as above, but with Grinder object type
    {
        GameObject effectIns = ObjectPooler.SharedInstance.GetPooledObject(hitFX.name);
        if (effectIns != null)
        {
            effectIns.transform.position = building.transform.position;
            effectIns.transform.rotation = building.transform.rotation;
            effectIns.SetActive(true);
        }

    }
    #endregion

    #region Editor Explossion Radius Helper
    /// <summary>
    /// Editor only, and drawn only while the object is selected.
    /// </summary>
    private void OnDrawGizmosSelected() //Setup to Help designer to setUp Explode radius in terms of sizes and test on Simulation
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(transform.position, ExplosionRadius);
    }
    #endregion
}
