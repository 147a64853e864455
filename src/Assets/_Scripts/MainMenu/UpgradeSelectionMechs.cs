/*
 * Responds to EventSystem selection of an upgrade button. On selection it shows the title,
 * description, install button and selected graphic, and hides the three unselected graphics. On
 * deselection it hides only the title and description, so the install button and selection
 * graphics keep the state from the last selection.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UpgradeSelectionMechs : MonoBehaviour, ISelectHandler, IDeselectHandler
{
    public Button InstallUpgrade;
    public Button SelectedUpgrade;
    public Button UnselectedUpgrade1;
    public Button UnselectedUpgrade2;
    public Button UnselectedUpgrade3;

    public Text descripcionTitle;
    public Text descripcionTech;
    public Text priceTechText;


    public void OnSelect(BaseEventData eventData)
    {
        descripcionTitle.gameObject.SetActive(true);
        InstallUpgrade.gameObject.SetActive(true);
        descripcionTech.gameObject.SetActive(true);
        SelectedUpgrade.gameObject.SetActive(true);
        UnselectedUpgrade1.gameObject.SetActive(false);
        UnselectedUpgrade2.gameObject.SetActive(false);
        UnselectedUpgrade3.gameObject.SetActive(false);

    }

    /// <summary>
    /// The install button stays visible after deselection, and the unselected graphics stay hidden.
    /// </summary>
    public void OnDeselect(BaseEventData eventData)
    {
        descripcionTitle.gameObject.SetActive(false);
        descripcionTech.gameObject.SetActive(false);
    }

}
