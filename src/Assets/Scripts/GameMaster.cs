using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene controller reached through the static gm; Update toggles the deploy menu with the space
/// key.
/// </summary>
public class GameMaster : MonoBehaviour {

	public delegate void DeployMenuCallBack(bool active);

	public delegate void AbilityCallBack(bool inactive);




	[SerializeField]
	private GameObject DeployMenu;
	private Button DeployMenuButton;
	public Button DeployMenuButtonOFF;
	public Button DeployMenuButtontuto;
	public GameObject DeployButton;
	public bool isDeployOn;

	private GameObject BotonDeploy;

	public DeployMenuCallBack onToggleDeployMenu;
	public AbilityCallBack onToggleAbility;

	public static userData UserData;

	public static GameMaster gm;

	private void Awake()
	{
		if (gm == null)
		{
			// gm is set once, from the object tagged GM, which need not be this instance.
			gm = GameObject.FindGameObjectWithTag("GM").GetComponent<GameMaster>();
		}
		UserData = userData.Instance;
		if (UserData != null)
		{
			//Para desactivar los shortcut del inicio si se configuró asi entre escenas
			if (userData.shortcutsOn == 2)
			{
				// Only the value 2 shows the shortcut boxes; any other value hides them.
				GameObject[] gos = GameObject.FindGameObjectsWithTag("shortcutBox");
				foreach (var go in gos)
				{
					go.SetActive(true);
				}
			}
			else
			{
				GameObject[] gos = GameObject.FindGameObjectsWithTag("shortcutBox");
				foreach (var go in gos)
				{
					go.SetActive(false);
				}
			}
		}
	}

	

	//Siempre llama a los campos que no han sido cargados al inicar la escena
	//Mientras que Awake carga los campos que no van a cambiar entre escenas
	void Start()
	{
		//DeployMenuButton
		if (DeployMenuButton == null && DeployMenuButtontuto != null)
		{
			Debug.Log("DeployMenuButton NULL "+ DeployMenuButton);
            DeployMenuButton = DeployMenuButtontuto;
            Debug.Log ("DeployMenuButton REASIGNADO " + DeployMenuButton);
		}
	}


	public void ToggleDeployMenu()
	{
		DeployMenu.SetActive(!DeployMenu.activeSelf);
		// Invoke throws if no listener is subscribed; listeners receive the state after the
		// toggle.
		onToggleDeployMenu.Invoke(DeployMenu.activeSelf);
	
	}



	void Update()
	{
 
		// Space alternates open and close; isDeployOn changes only here, so direct clicks leave it
		// out of step.
		if (!isDeployOn && Input.GetKeyDown("space"))
		{
			isDeployOn = true;
			DeployMenuButton.onClick.Invoke();
		}
		else if (isDeployOn && Input.GetKeyDown("space"))
		{
			isDeployOn = false;
			DeployMenuButtonOFF.onClick.Invoke();
		}
	}
}
