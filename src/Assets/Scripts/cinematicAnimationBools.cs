/*
 * Once goOne is set, sets the animator's "Out" bool, and then shows Kaiju and hides the animated
 * object.
 */
using UnityEngine;
using System.Collections;

public class cinematicAnimationBools : MonoBehaviour {
    public bool goOne;
    Animator anim;
    public GameObject animatedObj;
    public GameObject Kaiju;

    // Use this for initialization
    void Start ()
    {
        anim = animatedObj.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
        if (goOne)
        {
            anim.SetBool("Out", true);
            StartCoroutine(ActivateBoss());
        }
    }

    IEnumerator ActivateBoss()
    {
        // The swap happens 7.9 s after the coroutine starts.
        yield return new WaitForSeconds(7.9f);
        Kaiju.SetActive(true);
        animatedObj.SetActive(false);
    }
}
