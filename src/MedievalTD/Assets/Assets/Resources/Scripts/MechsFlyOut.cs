/*
 * Plays fly-out animations by setting the IsFlyOut trigger on the first child Animator. While
 * OdinFlyOutTrigger is true, each frame finds the object tagged Player and triggers it, so such an
 * object must exist. While MechsFlyOutTrigger is true, each frame does the same for Mechs-tagged
 * objects with one of two clone names. Neither bool is cleared here, so the search and trigger
 * repeat every frame until something else turns them off.
 */
using UnityEngine;

public class MechsFlyOut : MonoBehaviour
{
    GameObject Odin;

    GameObject [] Mechs;

    GameObject Kappa;

    GameObject Abraxas;

    [Header("FLy Out")]
    public bool OdinFlyOutTrigger;

    public bool MechsFlyOutTrigger;

    void Update()
    {
        if (OdinFlyOutTrigger)
        {
            OdinFlyOut();
        }

        if(MechsFlyOutTrigger)
        {
            MechsFlyOutAnim();
        }
    }

    public void OdinFlyOut()
    {
        Odin = GameObject.FindWithTag("Player");
        Animator OdinShakeAnim = Odin.GetComponentInChildren<Animator>();
        OdinShakeAnim.SetTrigger("IsFlyOut");
    }

    public void MechsFlyOutAnim()
    {
        Mechs = GameObject.FindGameObjectsWithTag("Mechs");

        foreach (GameObject mech in Mechs)
        {
            // Names must match exactly, including the space after C_ and the (Clone) suffix that
            // Instantiate adds. Mechs with other names are skipped silently.
            if(mech.name == "C_ KAPPA Mech(Clone)")
            {
                Kappa = mech;
                Animator KappaAnim = Kappa.GetComponentInChildren<Animator>();
                KappaAnim.SetTrigger("IsFlyOut");
            }

            if (mech.name == "C_ Abraxas(Clone)")
            {
                Abraxas = mech;
                Animator AbraxasAnim = Abraxas.GetComponentInChildren<Animator>();
                AbraxasAnim.SetTrigger("IsFlyOut");
            }
        }
    }
}
