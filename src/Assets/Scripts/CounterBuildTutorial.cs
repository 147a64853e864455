/*
 * Tracks tutorial steps by polling every frame. It shows how many objects tagged DamageableObject
 * exist against a goal of four. At four, it shows deploy, clicks closeDeploy through code and
 * removes the bullseye trigger. Separately, once an object named "Wall upgraded(Clone)" exists, it
 * runs the same deploy steps and activates final.
 */
using UnityEngine;
using UnityEngine.UI;

public class CounterBuildTutorial : MonoBehaviour
{

	public GameObject[] walls;
	public GameObject deploy;
	public GameObject upgradeWallOne;
	public GameObject final;
	public GameObject triggerBullseye;
	public Text wallsCounter;
	public Button closeDeploy;
	public bool wallsOnGround = false, wallsUpgradeOnGround = false;
	
	void OnEnable(){
		
	}

	void Update()
	{
	// Each check stops running after its flag becomes true.
	if(!wallsOnGround){
		CounterWalls();
		}
	if(!wallsUpgradeOnGround){
		upgradeWallOne = GameObject.Find("Wall upgraded(Clone)");
		CounterWallsUpgrade();
		}
	}


	void CounterWalls()
	{
		walls = GameObject.FindGameObjectsWithTag("DamageableObject");
		var countItem = walls.Length;
		wallsCounter.text = countItem + " /4 WALLS";
		if (countItem >= 4)
		{

			deploy.SetActive(true);
			closeDeploy.onClick.Invoke();
			wallsOnGround = true;
			Destroy (triggerBullseye);

		}

	}

	void CounterWallsUpgrade()
	{
		if(upgradeWallOne != null){
			deploy.SetActive(true);
			closeDeploy.onClick.Invoke();
			wallsUpgradeOnGround = true;
			if(final != null){
				final.SetActive(true);
				}

			}

	}
}
