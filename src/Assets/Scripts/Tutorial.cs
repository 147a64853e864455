/*
 * Shows tutorial texts one after another on a timer and reveals the deploy button partway through.
 * Start hides everything, then runs a single coroutine whose waits add up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{
    public GameObject DeployButon;

    public Text instruccion0;
    public Text incoming;
    public Text instruccion1;
    public Text instruccion2;
    public Text instruccion3;
    public Text instruccion4;
    public Text instruccion5;
    void Start()
    {
        instruccion0.enabled = false;
        instruccion1.enabled = false;
        instruccion2.enabled = false;
        instruccion3.enabled = false;
        instruccion4.enabled = false;
        instruccion5.enabled = false;
        DeployButon.SetActive(false);
        incoming.enabled = false;

        StartCoroutine(instrucciones());
    }

    private IEnumerator instrucciones()
    {
        // The waits run in sequence, so the times add: instruccion0 at 1.2s, instruccion1 at 4.2s,
        // incoming at 8.2s, instruccion2 at 22.2s, instruccion3 and the deploy button at 34.2s,
        // instruccion4 at 65.2s, and instruccion5 from 108.2s to 148.2s.
        yield return new WaitForSeconds(1.2f);
        instruccion0.enabled = true;
        yield return new WaitForSeconds(3f);
        instruccion0.enabled = false;
        instruccion1.enabled = true;
        yield return new WaitForSeconds(4f);
        incoming.enabled = true;
        yield return new WaitForSeconds(6f);
        instruccion1.enabled = false;
        incoming.enabled = false;
        yield return new WaitForSeconds(8f);
        instruccion2.enabled = true;
        yield return new WaitForSeconds(12f);
        instruccion3.enabled = true;
        DeployButon.SetActive(true);
        // These waits use scaled time, so a changed Time.timeScale speeds up or slows the whole
        // sequence.
        yield return new WaitForSeconds(15f);
        instruccion3.enabled = false;
        yield return new WaitForSeconds(16f);
        instruccion4.enabled = true;
        yield return new WaitForSeconds(21f);
        instruccion4.enabled = false;
        instruccion2.enabled = false;
        yield return new WaitForSeconds(22f);
        instruccion5.enabled = true;
        yield return new WaitForSeconds(40f);
        instruccion5.enabled = false;


    }
}
