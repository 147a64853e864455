/*
 * Each time the object is enabled, counts the text up from 0 to PlayerStats.Rounds. It waits 0.7
 * seconds, then adds one every 0.05 seconds, so 20 rounds finish in about 1.7 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoundsSurvived : MonoBehaviour {

    public Text roundsText;

	// Use this for initialization
	void OnEnable () {
        StartCoroutine(AnimateText());
	}

    IEnumerator AnimateText()
    {
        roundsText.text = "0";
        int round = 0;

        yield return new WaitForSeconds(.7f);

        while (round < PlayerStats.Rounds)
        {
            round++;
            roundsText.text = round.ToString();

            yield return new WaitForSeconds(.05f);
        }
    }
}
