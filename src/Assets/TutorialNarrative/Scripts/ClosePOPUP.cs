/*
 * Closes a tutorial popup. Enabling it hides the object named arm. The popUp handler plays a sound
 * and activates the enemy groups and ability. OffPopUp then restores the weapon, hides the deploy
 * lock and removes popUp1 after 0.3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClosePOPUP : MonoBehaviour
{
    public GameObject popUp1;

    public AudioSource closeSound;

    public GameObject enemyGroup;
    
    public GameObject ability;
    public GameObject enemyGroup2;

    public GameObject lockDeploy;

    public GameObject weapon;

    void OnEnable()
    {
        // GameObject.Find returns only active objects, so arm must be active when this component
        // is enabled.
        weapon = GameObject.Find("arm");
        if (weapon != null)
        {
            weapon.SetActive(false);
        }
    }
    public void popUp (){

        if (closeSound != null)
        {
            closeSound.Play();
        }

        if (enemyGroup != null)
        {
              enemyGroup.SetActive(true);
        }

        if (enemyGroup2 != null)
        {
            enemyGroup2.SetActive(true);
        }

        if (ability != null)
        {
            ability.SetActive(true);
        }
        StartCoroutine(OffPopUp());
    }

    private IEnumerator OffPopUp()
    {
        if (weapon != null)
        {
            weapon.SetActive(true);
        }

        if (lockDeploy != null)
        {
            lockDeploy.SetActive(false);
        }

        yield return new WaitForSeconds(0.3f);

        DestroyObject(popUp1);
    }

    public void DialogOff()
    {
        if (weapon != null)
        {
            weapon.SetActive(true);
        }
    }
}
