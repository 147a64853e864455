/*
 * Provides button handlers that show or hide the Mision panel, each first playing its own open or
 * close sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenCloseMission : MonoBehaviour
{
    public AudioSource OpenMisionSound;
    public AudioSource ClosePanelSound;
    public GameObject Mision;

    public void MisionOn()
	{
        OpenMisionSound.Play();
        Mision.SetActive(true);
    }
    public void MisionOff()
	{
        ClosePanelSound.Play();
        Mision.SetActive(false);
    }
}
