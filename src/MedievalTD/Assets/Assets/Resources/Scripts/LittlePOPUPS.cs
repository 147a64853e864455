/*
 * Shows a set of popups whenever this object is enabled, provided triggerPopups is assigned.
 * DisablePopups destroys them and sets lockOpen, so later enables show nothing.
 */
using UnityEngine;

public class LittlePOPUPS : MonoBehaviour
{
    public GameObject triggerPopups;

    public GameObject[] popups;

    public GameObject popUpsUpgrade1;

    bool lockOpen = false;

    private void OnEnable()
    {
        if(lockOpen == false)
        {
            if(triggerPopups != null)
            {
                foreach (GameObject popup in popups)
                {
                    popup.SetActive(true);
                }
            }
        }
    }

    void Update()
    {
        
    }

    /// <summary>
    /// After Destroy the array keeps references to destroyed objects, so pushButton should not run
    /// after this.
    /// </summary>
    public void DisablePopups()
    {
        foreach (GameObject popup in popups)
        {
            Destroy(popup);
        }

        lockOpen = true;
    }

    public void pushButton()
    {
        foreach (GameObject popup in popups)
        {
            popup.SetActive(true);
        }
    }

    public void DisablePopupsUpgrade()
    {
        popUpsUpgrade1.SetActive(false);
    }
}
