/*
 * Armory shop. It loads tank and chopper counts from a JSON save file in StreamingAssets and reads
 * gold from userData. Buying changes only values in memory and the labels. saveArmoryPurchases
 * writes the gold and counts back to the file, copies the gold to userData.Gold, and closes the
 * menu.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

public class shopArmory : MonoBehaviour {
	
	public float stars = 0;
	public float Gold = 0;

	public AudioSource BuyUnit;
	private string filePath;
	private string jsonString;


	public static userData userArmy;
	public GameObject armoryMenuUI;
	public Text goldText;
	public Text goldTextLevel;

	// Use this for initialization
	void Start () {
		// The counts must be loaded before their labels are filled. If the file is missing,
		// ReadAllText throws, and Start stops before any label is set.
		LoadArmy ();
		tankPriceText.text = tankPrice.ToString ();
		chopperPriceText.text = chopperPrice.ToString ();
		tankCountText.text = tankCount.ToString ();
		chopperCountText.text = chopperCount.ToString ();
		userArmy = userData.Instance;

		if (userArmy != null) {

			// Gold is copied from a static on userData. The labels truncate it to an int, so 99.9
			// shows as 99.
			Gold = userData.Gold;
			goldText.text = ((int)Gold).ToString();
			goldTextLevel.text =  ((int)Gold).ToString ();

		} else {
			Debug.Log("No esta levantando user data ARMY" + userArmy);
		}
	}


	private int chopperCount = 0;
	public float chopperPrice = 150f;
	public Text chopperPriceText;
	public Text chopperCountText;

	private int tankCount = 0;
	public float tankPrice = 100f;
	public Text tankPriceText;
	public Text tankCountText;

	public void BuyTank () {
		// A purchase needs enough gold, and a failed one does nothing. For example, with 250 gold,
		// a tank (100) leaves 150, a chopper (150) leaves 0, and any further buy is refused.
		if (Gold >= tankPrice) {
			tankCount ++; 
			BuyUnit.Play ();
			Gold = Gold - tankPrice;
			tankCountText.text = tankCount.ToString ();
			goldText.text = ((int)Gold).ToString();
			goldTextLevel.text =  ((int)Gold).ToString ();
		}
	}	

	public void BuyChopper () {
		if (Gold >= chopperPrice) {
			chopperCount ++; 
			BuyUnit.Play ();
			Gold = Gold - chopperPrice;
			chopperCountText.text = chopperCount.ToString ();
			goldText.text = ((int)Gold).ToString();
			goldTextLevel.text =  ((int)Gold).ToString ();
		
		}
	}	





	public void OpenMenuArmy() {
		armoryMenuUI.SetActive(true);
	}

	public void LoadArmy() {
        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
		jsonString = File.ReadAllText (filePath);
		userData.User01SaveData SaveInfo = JsonUtility.FromJson<userData.User01SaveData> (jsonString);

		tankCount = SaveInfo.TankCount;
		chopperCount = SaveInfo.ChopperCount;

	}

	public void saveArmoryPurchases() {
        filePath = Application.streamingAssetsPath + "/User01SaveData.json";
		// The file is read again before saving, so every field not set below keeps its stored
		// value in the file.
		jsonString = File.ReadAllText (filePath);
		userData.User01SaveData SaveInfo = JsonUtility.FromJson<userData.User01SaveData> (jsonString);

		SaveInfo.Gold = Gold;
		// This keeps the shared gold value in line with the file, for other scenes that read
		// userData.Gold.
		userData.Gold = Gold;
		SaveInfo.TankCount = tankCount; 
		SaveInfo.ChopperCount = chopperCount; 

		jsonString = JsonUtility.ToJson(SaveInfo);
		File.WriteAllText(filePath, jsonString);
		armoryMenuUI.SetActive(false);
	}
	/// <summary>
	/// A serializable record of a save file's fields. The load and save methods in this class use
	/// userData.User01SaveData instead.
	/// </summary>
	[System.Serializable]
	public class User01SaveData
	{


		public bool isFirstGame;
		public float stars;
		public float starsBank;
		public float Gold;

		public int levelsUnlock;
		public int killCount;

		public int TankCount; 
		public int ChopperCount; 
	}
}
