/*
 * Toggles the UIPause panel when Escape or P is pressed. The game clock stops (timeScale 0) while
 * the panel is shown and resumes at 1 when it is hidden. Retry and Menu toggle first, then reload
 * the current scene or load build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseGameWhenPOPUP : MonoBehaviour
{

    public GameObject UIPause;

    // Update is called once per frame

    void Update()
    {
      if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P))
        {
            Toggle();
        }
    }

    public void Toggle()
    {
        UIPause.SetActive(!UIPause.activeSelf);

        if (UIPause.activeSelf)
        {
            Time.timeScale = 0;

        }

        else
        {
            Time.timeScale = 1;
        }
    }
    public void Retry()
    {
        // Called from the shown panel, this hides it and restores timeScale 1 before loading,
        // because timeScale carries across scene loads.
        Toggle();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

    }
    public void Menu()
    {
        Toggle();
        SceneManager.LoadScene(0);

    }
}
