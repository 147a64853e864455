/*
 * Flips the "Slide" bool on each of two Animators separately. If they start in the same state they
 * move together; if not, they stay opposite.
 */
using UnityEngine;


public class UiAnimationSlideOut : MonoBehaviour
{
    public Animator outbool;
    public Animator outboolTwo;


    public void slideAnimation()
    {
        if (outbool.GetBool("Slide"))
            {
                outbool.SetBool("Slide", false);
            }
            else
            {
                outbool.SetBool("Slide", true);
            }

        if (outboolTwo.GetBool("Slide"))
        {
            outboolTwo.SetBool("Slide", false);
        }
        else
        {
            outboolTwo.SetBool("Slide", true);
        }

    }
}
