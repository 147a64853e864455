using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Makes its enemy hop whenever it enters a defence.
/// </summary>
public class jumpEnemyAbility : MonoBehaviour
{
    //Once triggered it will launch after the Object hit, acting like a dash but with no health conditions
    public EnemyAI enemy;
    private Rigidbody2D rb2d;

    public float speed;
    public float timeToAbility; //Will last forever
    public float fireRate; //Will execute the dash in a given rate

    private float fireCountDown;
    private bool isOnBase;

    private void OnEnable()
    {
        isOnBase = false;
        enemy = GetComponent<EnemyAI>();
        rb2d = GetComponent<Rigidbody2D>();
    }

    
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("DamageableObject")) //Detects defence object
        {
            DamageableObject hitbuilding = other.GetComponent<DamageableObject>(); //On Trigger Enter, we detect a bulding type object, for action
            if (hitbuilding != null && hitbuilding.isDefence) //if it detetcs and its a defence
            {
                Debug.Log("jump");
                // Every defence entered starts another jump.
                StartCoroutine(AbilityJump()); //Starts the Abilily (not the attack function)
            }
        }        
    }

    /// <summary>
    /// Timeline: after 0.2 s the unit is launched left and up for 0.5 s, then its velocity is set
    /// to zero.
    /// </summary>
    private IEnumerator AbilityJump()
    {
        yield return new WaitForSeconds(0.2f);//For a good sinc, we need to set an delay, this refers to the moving orders instead of animation
        // -45 on x is leftward, toward the base, and 100 on y is upward.
        rb2d.velocity = new Vector2(-45, 100); //Launches the unit on Y axis
        yield return new WaitForSeconds(0.5f); //sets a delay to modify the above values
        rb2d.velocity = new Vector2(45, -100); //Launches on X and Y to the below
        rb2d.velocity = new Vector2(0, 0);//Stops the unit to move anymore so he stays in the same place
        yield return new WaitForSeconds(2.1f); 

        //After the entire process ends, the "GRAB" Function comes after, doesnt depend on this class, but works together
    }
}
