/*
 * Gives walls, units and other targets health, armor and an optional regenerating shield.
 * TakeDamage applies hits, and once health reaches zero Die chooses a death sequence from the
 * animation, audio and VFX flags. Start reads purchased upgrades from the shared
 * ChequeoDeMejorasCompradas instance to set armor and shield regen. FixedUpdate refreshes the bars
 * and regenerates the shield each physics step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DamageableObject : MonoBehaviour
{
	public float startHealth = 100f;
	private float health;
	public bool isDefence = true;
	private float armor = 1f;

	[Header("Type")]
	public bool isWall = false;
	public bool isUnit = false;
	public string UnitName;

	public float startShield = 500f;
	[Header("Shield")]
	public float baseShield;
	public float baseShieldRegen = 1f;
	public float baseShieldMax = 1000f;

	[Header("Cosmetics VFX")]
	public bool hasAnimation = false;
	public bool hasVFX = false;
	public bool hasAudio = false;
	public bool HasShield = false;
	private bool isdead = false;
	[Header("Timming")]
	public float waitAudioToAnim = 2f;
	public float waitAnimToFX = 2f;
	public float DuracionFX = 2f;

	[Header("Cosmetics")]
	public GameObject DamageEffect;
	public GameObject DamageEffectSpawn;
	public Image healthBar;
	public Image shieldbar;

	[Header("Armado")]
	private Animator animador;
	public string AnimationDeathName;
	public Collider2D rigi;
	public AudioClip[] DeathSound;
	private AudioSource death;
	[Header("Audio")]
	public int ArraySize = 3;
	public static ChequeoDeMejorasCompradas TechStatus;
	
	void Start()
	{
		// Must be set before Armor and ShieldWallUpgrade, which read it.
		TechStatus = ChequeoDeMejorasCompradas.Instance;
		Armor();
		ShieldWallUpgrade();
		health = startHealth;
		baseShield = startShield;
		isdead = false;
		if(hasAnimation == true){
		animador = GetComponent<Animator>();}
		if(hasAudio == true){
		death = GetComponent<AudioSource>();}
	}

	/// <summary>
	/// Incoming damage is divided by armor; a Tank with both Mk upgrades has armor 3, so a 30
	/// damage hit costs 10.
	/// </summary>
	public void Armor()
	{
		if( isUnit == true && UnitName =="Tank" && TechStatus.TanksArmorMk1 == 1){
			armor += 1;
			}
		if( isUnit == true && UnitName == "Tank" && TechStatus.TanksArmorMk2 == 1 ){
			armor += 1;
			}
	}
	/// <summary>
	/// With both upgrades a wall regains 1 + 0.3 + 0.4 = 1.7 shield per physics step.
	/// </summary>
	public void ShieldWallUpgrade()
	{
		if( isWall == true && TechStatus.WallShieldRegenmk1 == 1 ){
			baseShieldRegen += 0.3f;
			}
		if( isWall == true  && TechStatus.WallShieldRegenmk2 == 1 ){
			baseShieldRegen += 0.4f;
			}
	}

	void FixedUpdate()
	{
		if (healthBar != null)
		{	
			healthBar.fillAmount = (health) / (startHealth);
			
		}

		if (shieldbar != null)
		{

			// fillAmount is clamped to 0..1, so shield above startShield but below baseShieldMax
			// shows as a full bar.
			shieldbar.fillAmount = (baseShield) / (startShield);
			
		}

		if (HasShield == true)
		{
			// Regen is per FixedUpdate, not scaled by time; it can pass the cap by one step, e.g.
			// 999.5 + 1 = 1000.5, and is set back to baseShieldMax on the next step.
			if (baseShield < baseShieldMax)
			{
				baseShield += baseShieldRegen;
			}
			else
			{
				baseShield = baseShieldMax;
			}
		}
		
		
	}

	public void TakeDamage(float damageAmount)
	{
		if (HasShield == true)
		{
			// While the shield is at or above zero it takes the whole hit, even one that drives it
			// negative: shield 5 and a 30 hit leave shield -25 and health unchanged.
			if(baseShield >= 0){
				baseShield -= (damageAmount / armor);
			}else if(baseShield <= 0){
				health -= (damageAmount / armor);
			}
		}else{
			health -= (damageAmount / armor);
		}
		
		// isdead makes Die run once even though later hits keep lowering health.
		if (health <= 0f && !isdead)
		{
			isdead = true;
			Die();
			return;


		}


	}
	public void Die()
	{
	// Flag combinations not matched here, such as audio only, fall through to an immediate
	// Destroy.
	if(hasAnimation == true && hasAudio == true && hasVFX == true){
		StartCoroutine(KillOnAnimationEndFX());
		}else if(hasAnimation == true && hasAudio == true && hasVFX == false){
		StartCoroutine(KillOnAnimationEnd());
		}else if(hasVFX == true && hasAudio == false && hasAnimation == false){
		GameObject effect = Instantiate(DamageEffect, transform.position, Quaternion.identity);
		Destroy (effect, 1f);
		Destroy (gameObject);
		}else if(hasAnimation == true && hasAudio == false && hasVFX == false){
		StartCoroutine(KillOnAnimationOnly());
		}else{
		Destroy (gameObject);
		}
	}	
	IEnumerator KillOnAnimationOnly()
    {
		if (animador != null)
		{
		if (rigi != null)
				{
					rigi.isTrigger = true;
				}
		      animador.SetTrigger (AnimationDeathName);
			  yield return new WaitForSeconds(5f); 
			  Destroy(gameObject);
    }
	}
	IEnumerator KillOnAnimationEnd()
    {
      if (animador != null)
      {
		if (rigi != null) {
					rigi.isTrigger = true;
				}
		playAudioDeath();
		yield return new WaitForSeconds(waitAudioToAnim); 
		animador.SetTrigger (AnimationDeathName);
		yield return new WaitForSeconds(10f); 
		// destruimos el objeto del item
		Destroy(gameObject);
    }
	}
	IEnumerator KillOnAnimationEndFX()
    {
			if (rigi != null) {
					// A trigger collider no longer blocks others physically; with default timings
					// the object is destroyed 2 + 2 + 5 = 9 seconds after Die.
					rigi.isTrigger = true;
				}
		
		playAudioDeath();
		yield return new WaitForSeconds(waitAudioToAnim);
		animador.SetTrigger (AnimationDeathName);
		yield return new WaitForSeconds(waitAnimToFX);
		GameObject effect = Instantiate(DamageEffect, DamageEffectSpawn.transform.position, Quaternion.identity);
		Destroy (effect, DuracionFX);
		yield return new WaitForSeconds(5f); 
		// destruimos el objeto del item
		Destroy(gameObject);
    }
	public void playAudioDeath()
    {
      int random = Random.Range(0, DeathSound.Length);
      death.clip = DeathSound[random];
      death.Play();
    }
}
