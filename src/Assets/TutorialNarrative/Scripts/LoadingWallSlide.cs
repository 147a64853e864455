using UnityEngine;

public class LoadingWallSlide : MonoBehaviour
{
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    /// <summary>
    /// Does nothing if called before Start or if there is no Animator.
    /// </summary>
    public void SlideIn()
    {
        if (anim != null)
        {
            anim.SetBool("Slide", true);
        }
    }
}
