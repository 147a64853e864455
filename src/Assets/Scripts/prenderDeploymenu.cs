using UnityEngine;

public class prenderDeploymenu : MonoBehaviour {
    // class tiene que estar activo para que interprete unity que esta activo
    void Awake()
    {
        // On then off leaves the object inactive once its Awake has run.
        gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
