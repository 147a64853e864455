/*
 * Shows an upgrade description while its element is hovered or selected, and hides it on pointer
 * exit or deselect. Mouse and keyboard or gamepad navigation both reveal it, and it starts hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class FadeInText : MonoBehaviour, ISelectHandler, IPointerExitHandler, IEventSystemHandler, IPointerEnterHandler, IDeselectHandler
{

    public Text descripcionUpgrade;
    void Start()
    {
        descripcionUpgrade.gameObject.SetActive(false);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        descripcionUpgrade.gameObject.SetActive(false);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        descripcionUpgrade.gameObject.SetActive(true);
    }
    public void OnSelect(BaseEventData eventData)
    {
        descripcionUpgrade.gameObject.SetActive(true);
    }

    public void OnDeselect(BaseEventData eventData)
    {
        descripcionUpgrade.gameObject.SetActive(false);
    }
       
}
