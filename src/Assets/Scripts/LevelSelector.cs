/*
 * Turns UI button calls into scene loads. Each level-loading method starts a coroutine that waits
 * half a second and then loads one scene, by name or, for the menu, by build index 0. Start copies
 * the LevelManager and userData instances into static fields and only logs when either is missing.
 * PlayerProgressCallReset uses both fields, so it must run after Start has filled them. Reset
 * clears PlayerPrefs and is separate from that progress reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelector : MonoBehaviour {
	/// <summary>
	/// Static, so every LevelSelector shares one reference, and each Start overwrites it with
	/// whatever Instance returns at that moment.
	/// </summary>
	public static LevelManager levelManager;
	public static userData userData;
	

	void Start()
	{
	
		
		levelManager=LevelManager.Instance;
		// A missing instance is only logged. The field stays null and Start carries on to the
		// userData lookup.
		if (levelManager == null)
		{
			Debug.Log("Error: Level Manager");
		}

		// global:: names the userData type explicitly, apart from the static field of the same
		// name that receives it.
		userData=global::userData.Instance;
		if (userData == null)
		{
			Debug.Log("Error: userData");
		}

	}
	
	
	/// <summary>
	/// Deletes every PlayerPrefs key at once. It makes no call on the cached LevelManager or
	/// userData objects.
	/// </summary>
	public void Reset()
	{
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Returns at once, as do all the loaders below; the scene changes half a second later. A
	/// second click within that half second starts another coroutine and another load.
	/// </summary>
	public void Menu()
	{
		StartCoroutine(pauseTimeMainMenu());
	}

	public void tutorial()
	{
		StartCoroutine(pauseTutorial());

	}

	public void Survival()
	{
		
		StartCoroutine(pauseSurvival());
	}

	public void Survival2()
	{
		
		StartCoroutine(pauseSurvival2());

	}
	public void STAGE1TheForest()
	{
		StartCoroutine(pauseSTAGE1TheForest());
	}
	public void STAGE2TheBeach()
	{
		StartCoroutine(pauseSTAGE2TheBeach());
	}
	public void STAGE3PokioLimits()
	{
		StartCoroutine(pauseSTAGE3PokioLimits());
	}
	public void STAGE4PokioHouseholds()
	{
		StartCoroutine(pauseSTAGE4PokioHouseholds());
	}
	public void STAGE5PokioHarbo()
	{
		StartCoroutine(pauseSTAGE5PokioHarbor());
	}
	public void STAGE6SkyWorldPlaz()
	{
		StartCoroutine(pauseSTAGE6SkyWorldPlaza());
	}
	public void STAGE7TheBridge()
	{
		StartCoroutine(pauseSTAGE7TheBridge());
	}
	public void STAGE8EnterHell()
	{
		StartCoroutine(pauseSTAGE8EnterHell());
	}
	public void STAGE9HellonEarth()
	{
		StartCoroutine(pauseSTAGE9HellonEarth());
	}
	public void STAGE10TheFinalBattle()
	{
		StartCoroutine(pauseSTAGE10TheFinalBattle());
	}
	/// <summary>
	/// Starts a different coroutine from STAGE10TheFinalBattle, which loads its own scene name.
	/// </summary>
	public void STAGE10TheFinalBattleB()
	{
		StartCoroutine(pauseSTAGE10TheFinalBattleB());
	}
	/// <summary>
	/// Horde loaders: E1Mn starts HordeE1Mn, which loads stage 1.n with the Horde Challenge suffix,
	/// for n from 1 to 9.
	/// </summary>
	public void E1M1Horde()
	{
		StartCoroutine(HordeE1M1());
	}
	public void E1M2Horde()
	{
		StartCoroutine(HordeE1M2());
	}
	public void E1M3Horde()
	{
		StartCoroutine(HordeE1M3());
	}
	public void E1M4Horde()
	{
		StartCoroutine(HordeE1M4());
	}
	public void E1M5Horde()
	{
		StartCoroutine(HordeE1M5());
	}
	public void E1M6Horde()
	{
		StartCoroutine(HordeE1M6());
	}
	public void E1M7Horde()
	{
		StartCoroutine(HordeE1M7());
	}
	public void E1M8Horde()
	{
		StartCoroutine(HordeE1M8());
	}
	public void E1M9Horde()
	{
		StartCoroutine(HordeE1M9());
	}
	
	
	
	/// <summary>
	/// Titan loaders follow the same pattern: E1Mn loads stage 1.n with the Titan Challenge suffix,
	/// for n from 1 to 9.
	/// </summary>
	public void E1M1Titan()
	{
		StartCoroutine(TitanE1M1());
	}
	public void E1M2Titan()
	{
		StartCoroutine(TitanE1M2());
	}
	public void E1M3Titan()
	{
		StartCoroutine(TitanE1M3());
	}
	public void E1M4Titan()
	{
		StartCoroutine(TitanE1M4());
	}
	public void E1M5Titan()
	{
		StartCoroutine(TitanE1M5());
	}
	public void E1M6Titan()
	{
		StartCoroutine(TitanE1M6());
	}
	public void E1M7Titan()
	{
		StartCoroutine(TitanE1M7());
	}
	public void E1M8Titan()
	{
		StartCoroutine(TitanE1M8());
	}
	public void E1M9Titan()
	{
		StartCoroutine(TitanE1M9());
	}




	/// <summary>
	/// WaitForSeconds counts scaled time, so with Time.timeScale at zero the load never happens.
	/// The target is build index 0, so it depends on scene order in the build settings rather than
	/// on a name.
	/// </summary>
	IEnumerator pauseTimeMainMenu()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene(0);
	}

	IEnumerator pauseTutorial()
	{
		yield return new WaitForSeconds(.5f);
		// Scene names must match the build settings exactly, including spaces and case. Otherwise
		// LoadScene logs an error and the current scene stays.
		SceneManager.LoadScene("STAGE 0.0 Tutorial");
	}

	IEnumerator pauseSTAGE1TheForest()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.1 The Forest");
	}
	IEnumerator pauseSTAGE2TheBeach()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.2 The Beach");
	}
	IEnumerator pauseSTAGE3PokioLimits()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.3 Pokio Limits");
	}
	IEnumerator pauseSTAGE4PokioHouseholds()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.4 Pokio Households");
	}
	IEnumerator pauseSTAGE5PokioHarbor()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.5 Pokio Harbor");
	}
	IEnumerator pauseSTAGE6SkyWorldPlaza()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.6 SkyWorld Plaza");
	}
	IEnumerator pauseSTAGE7TheBridge()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.7 The Bridge");
	}
	IEnumerator pauseSTAGE8EnterHell()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.8 Enter Hell");
	}
	IEnumerator pauseSTAGE9HellonEarth()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.9 Hell on Earth");
	}
	IEnumerator pauseSTAGE10TheFinalBattle()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.10 The Final Battle");
	}
	IEnumerator pauseSTAGE10TheFinalBattleB()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.10 The Final Battle nacho");
	}
	
	
	IEnumerator pauseSurvival()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("Kaiju Survival 1");
	}
	
	IEnumerator pauseSurvival2()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("Kaiju Survival 2");
	}
	
	IEnumerator HordeE1M1()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.1 The Forest Horde Challenge");
	}
	IEnumerator HordeE1M2()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.2 The Beach Horde Challenge");
	}
	IEnumerator HordeE1M3()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.3 Pokio Limits Horde Challenge");
	}
	IEnumerator HordeE1M4()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.4 Pokio Households Horde Challenge");
	}
	IEnumerator HordeE1M5()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.5 Pokio Harbor Horde Challenge");
	}
	IEnumerator HordeE1M6()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.6 SkyWorld Plaza Horde Challenge");
	}
	IEnumerator HordeE1M7()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.7 The Bridge Horde Challenge");
	}
	
	IEnumerator HordeE1M8()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.8 Enter Hell Horde Challenge");
	}
	
	IEnumerator HordeE1M9()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.9 Hell on Earth Horde Challenge");
	}
	
	IEnumerator TitanE1M1()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.1 The Forest Titan Challenge");
	}
	IEnumerator TitanE1M2()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.2 The Beach Titan Challenge");
	}
	IEnumerator TitanE1M3()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.3 Pokio Limits Titan Challenge");
	}
	IEnumerator TitanE1M4()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.4 Pokio Households Titan Challenge");
	}
	IEnumerator TitanE1M5()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.5 Pokio Harbor Titan Challenge");
	}
	IEnumerator TitanE1M6()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.6 SkyWorld Plaza Titan Challenge");
	}
	IEnumerator TitanE1M7()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.7 The Bridge Titan Challenge");
	}
	
	IEnumerator TitanE1M8()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.8 Enter Hell Titan Challenge");
	}
	
	IEnumerator TitanE1M9()
	{
		yield return new WaitForSeconds(.5f);
		SceneManager.LoadScene("STAGE 1.9 Hell on Earth Titan Challenge");
	}

	/// <summary>
	/// Runs four calls in a fixed order: resetPlayerProgress on the LevelManager, then
	/// ResetOdinStats, SaveOdinStats and ResetNewGame on userData. Both static fields must have
	/// been set by Start beforehand.
	/// </summary>
	public void PlayerProgressCallReset()
	{
		levelManager.resetPlayerProgress();
		userData.ResetOdinStats();
		userData.SaveOdinStats();
		userData.ResetNewGame();
	}
}
