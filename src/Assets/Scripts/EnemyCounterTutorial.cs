/*
 * Shows the popup two seconds after all six enemy references become null, as Unity makes a
 * destroyed object compare equal to null. FixedUpdate checks this each physics step and leaves the
 * delay to the PopUp coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

// Shows the popup a short time after every tutorial enemy has been destroyed.

public class EnemyCounterTutorial : MonoBehaviour
{
    private bool counter;

    public GameObject enemyOne;
    public GameObject enemyTwo;
    public GameObject enemyTree;
    public GameObject enemyFour;
    public GameObject enemyFive;
    public GameObject enemySix;

    public GameObject popup;

    void Start()
    {
        
        popup.SetActive(false);
        counter = false;
    }
    private void FixedUpdate()
    {
        
        if (enemyOne == null && enemyTwo == null && enemyTree == null && enemyFour == null && enemyFive == null && enemySix == null)
        {
            StartCoroutine(PopUp());

        }
        
    }

    IEnumerator PopUp()

    {
        yield return new WaitForSeconds(2f); ;
        counter = true;
        // The popup is checked again because it may have been destroyed during the two-second
        // wait.
        if (counter == true && popup != null)
        {
            popup.SetActive(true);
        }


    }


}
