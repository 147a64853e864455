/*
 * Each time this pooled effect is enabled, it waits timeInactive seconds and then deactivates
 * itself for reuse. When isFrozerPrefab is set, it first fires the AnimationName trigger on a
 * child Animator, waits 0.7 seconds and destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayAnimSetInactive : MonoBehaviour
{
    public bool isFrozerPrefab = false;    
    public string AnimationName;
    public float timeInactive = 1.5f;
    Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        // OnEnable runs before Start, but the animator is read only after the coroutine's wait, by
        // which time Start has assigned it.
        animator = GetComponentInChildren<Animator>();
        if (animator)
        {
            Debug.Log("Frozen Animator");
        }
    }

    private void OnEnable()
    {
        gameObject.SetActive(true);
        StartCoroutine(FX());
    }

    IEnumerator FX()
    {
        yield return new WaitForSeconds(timeInactive);
        
        // The animator is used only on this path, so non-frozer effects need no Animator child.
        if (isFrozerPrefab == true)
        {
            animator.SetTrigger(AnimationName);
            yield return new WaitForSeconds(0.7f);
            if (isFrozerPrefab == true)
            {
                Destroy(this.gameObject);
            }
        }

        // Leaving the object inactive lets the pool enable it again, which restarts the coroutine
        // through OnEnable.
        gameObject.SetActive(false);

    }
}
