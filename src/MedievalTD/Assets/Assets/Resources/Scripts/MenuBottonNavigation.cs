/*
 * Menu button handlers that play a sound and load a scene or toggle the Odin and tech upgrade
 * panels. NewGame and Selection wait 0.5 s in a coroutine before loading, while PLAY and Survival
 * load at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuBottonNavigation : MonoBehaviour
{
    public AudioSource OK;
    public AudioSource buttonClick;

    public AudioSource deployMenuUP;
    public AudioSource deployMenuDown;

    public GameObject OdinUI;
    public GameObject TechUI;
    public GameObject shopUI;

    public Button ContinueButton;

    public bool isFirstTime;

    /// <summary>
    /// Static, so it holds whatever the most recent Start of any instance cached.
    /// </summary>
    public static userData UserStatus;

    void Start()
    {
        UserStatus = userData.Instance;
    }

    void OnEnable()
    {
        
    }

    public void Ok()
    {
        OK.Play();
    }

    public void PLAY()
    {
        buttonClick.Play();
        SceneManager.LoadScene("LevelSelect");
    }

    public void NewGame()
    {
        buttonClick.Play();
        StartCoroutine(LoadingWallNewGameComic());
    }

    public void Selection()
    {
        buttonClick.Play();
        StartCoroutine(LoadinWallLevelSelection());
    }

    public void Survival()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Kaiju Survival Alpha");
        buttonClick.Play();
    }

    /// <summary>
    /// The scene name contains two spaces and must match the scene entry exactly.
    /// </summary>
    public void TemporalBotonesMenuLink()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("LevelSelect  botones");
    }

    public void deployMenuOn()
    {
        deployMenuUP.Play();
    }

    public void deployMenuOff()
    {
        deployMenuDown.Play();
    }

    public void UpgradeODINOn()
    {
        deployMenuUP.Play();
        OdinUI.SetActive(true);
    }

    public void UpgradeODINOff()
    {
        deployMenuDown.Play();
        OdinUI.SetActive(false);
    }

    public void SoundMenuUp()
    {
        deployMenuUP.Play();
    }

    public void SoundMenuDown()
    {
        deployMenuDown.Play();
    }

    public void UpgradeOn()
    {
        deployMenuUP.Play();
        TechUI.SetActive(true);
    }

    public void UpgradeOff()
    {
        deployMenuDown.Play();
        TechUI.SetActive(false);
    }

    /// <summary>
    /// The half-second wait lets the click sound play before the scene changes.
    /// </summary>
    IEnumerator LoadinWallLevelSelection()
    {
        yield return new WaitForSeconds(0.5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("LevelSelect");
    }

    IEnumerator LoadingWallNewGameComic()
    {
        yield return new WaitForSeconds(0.5f);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Comic");
    }

    /// <summary>
    /// Application.Quit has no effect when running in the editor.
    /// </summary>
    public void quitApp()
    {
        UnityEngine.Application.Quit();
    }
}
