/*
 * Starts one panel's slide by setting its Animator "Slide" bool true, and sets another Animator's
 * bool false.
 */
using UnityEngine;

public class SlideInandOutPanel : MonoBehaviour
{
    public Animator slideInPanel;
    public Animator slideOutPanel;

    public void SlideInPanel()
    {
        slideInPanel.SetBool("Slide", true);
    }

    public void SlideOutPanel()
    {
        slideOutPanel.SetBool("Slide", false);
    }

}
