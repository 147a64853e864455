/*
 * When this object's collider is clicked, hides popup1 and sets firstready. With no popup
 * assigned, a click does nothing.
 */
using UnityEngine;

public class tutorialNodesClick : MonoBehaviour {

    public GameObject popup1;
    bool firstready;
    // Use this for initialization
    void Start()
    {
        
    }

    
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        if (popup1 != null)
        {
            popup1.SetActive(false);
            firstready = true;
            
        }
    }
}
