using UnityEngine;

public class SlideInandOutPanel : MonoBehaviour
{
    public Animator slideInPanel;
    public Animator slideOutPanel;

    public void SlideInPanel()
    {
        bool one = slideInPanel.GetBool("Slide");
        slideInPanel.SetBool("Slide", true);
    }

    public void SlideOutPanel()
    {
        bool one = slideOutPanel.GetBool("Slide");
        slideOutPanel.SetBool("Slide", false);
    }

}
