/*
 * Tracks health for a tutorial enemy. Any trigger contact removes 10, TakeDamage removes any
 * amount, and Update destroys the enemy object once health reaches zero or below.
 */
using UnityEngine;

public class TutorialEnemy : MonoBehaviour
{
    public GameObject enemy;
    public float healthEnemy;
   
    void Update()
    {
        if(healthEnemy <= 0)
        {
            Destroy(enemy);
        }
    
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        healthEnemy = healthEnemy - 10f;
    }
    public void TakeDamage(float damageAmount)
    {
        healthEnemy -= damageAmount;
    }
}
