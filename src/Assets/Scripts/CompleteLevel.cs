/*
 * Button handlers for the end of a level: reload the current scene, open LevelSelect or scene 0,
 * or record progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CompleteLevel : MonoBehaviour
{
	public string nextLevel = "Level02";
	public int levelToUnlock = 2;

	public void Retry()
	{
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	public void Continue()
	{
		SceneManager.LoadScene("LevelSelect");

	}
	public void ContinueWIN()
	{
		SceneManager.LoadScene("LevelSelect");
		// Only raises the saved progress, so replaying an earlier level never lowers it.
		if (levelToUnlock > PlayerPrefs.GetInt("levelReached"))
			PlayerPrefs.SetInt("levelReached", levelToUnlock);

	}
	public void Menu()
	{
		SceneManager.LoadScene(0);
	}

}
