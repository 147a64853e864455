/*
 * Retry reloads the current scene by build index; Menu loads build index zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameOver : MonoBehaviour {


	public void Retry()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

	}

	public void Menu()
	{
		SceneManager.LoadScene(0);
	}

}
