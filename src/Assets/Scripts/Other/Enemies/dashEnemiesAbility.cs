using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pushes its enemy with a periodic horizontal velocity until it reaches the base.
/// </summary>
public class dashEnemiesAbility : MonoBehaviour
{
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
        rb2d= GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Dashes only while health is within 400..1500. With fireRate 0.5 that is once every 2 s.
        if (!isOnBase && fireCountDown <= 0 && enemy.health <= 1500 && enemy.health >= 400)
        {
            dash();
            fireCountDown = 1f / fireRate; //Counter for attacks
        }
        fireCountDown -= Time.deltaTime;
    }

    private void dash()
    {
        // The x velocity is 2 - speed, so speed 12 gives -10, leftward.
        rb2d.velocity = new Vector2(2-speed, 0); //should be other way around, but uhhhh is working
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Base"))
        {
            isOnBase=true;
            Debug.Log("base hit");
            enemy.speed = 0;
            rb2d.velocity = new Vector2(0, 0);
        }
    }
}
