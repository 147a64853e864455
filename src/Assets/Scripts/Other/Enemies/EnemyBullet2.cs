using UnityEngine;

/// <summary>
/// Pooled enemy projectile. It moves left with an optional vertical drift and returns to the pool
/// on its first hit.
/// </summary>
public class EnemyBullet2 : MonoBehaviour
{
    public GameObject impactEffect; //Setup impact effect instance
    public string AudioSplashName;
    public float randomYforce;
    private float forceY;
    private int UpOrDown;
    public float health = 10f; //Bullet health of spwaned enemy
    public float speed = 0.3f; //Bullet moving speed
    public int damage = 50; //Base Default damage
    public int damageWalls = 150; //Wall damage

    /// <summary>
    /// Drift is chosen once per spawn. The int Random.Range(0, 2) gives 0 for up or 1 for down.
    /// </summary>
    private void OnEnable()
    {
        forceY = Random.Range(0, randomYforce);
        UpOrDown = Random.Range(0, 2);
    }
    private void FixedUpdate()
    {
        transform.Translate(Vector3.left * speed); //Moves the bullet at the given SPEED
        // A randomYforce of 0 or less keeps the bullet on a straight line.
        if(randomYforce <= 0)
        {
            return;
        }
        if (UpOrDown == 0)
        {
            transform.Translate(Vector3.up * forceY); //Randoms
        }
        if (UpOrDown == 1)
        {
            transform.Translate(Vector3.down * forceY); //Randoms
        }
    }

    private void OnTriggerEnter2D(Collider2D collision) //Works as OnCollision2D, but on trigger
    {
        // Damageable objects that are not defences are passed through.
        if (collision.gameObject.tag == "DamageableObject")
        {
            DamageableObject bulding = collision.GetComponent<DamageableObject>(); //With this we have damage on defence buildings, wall for example, set as damageableObject comp
            if (bulding != null && bulding.isDefence)
            {
                instanciateFX();
                if(AudioSplashName != null)
                {
                    AudioManager.instance.Play(AudioSplashName);
                }
                // Defences take damageWalls, 150 by default, while the base takes damage, 50 by
                // default.
                bulding.TakeDamage(damageWalls); //Function to do damage after this match is in action
                gameObject.SetActive(false);
            }                
        }

        if(collision.gameObject.tag == "Base")
        {
            instanciateFX();
            if (AudioSplashName != null)
            {
                AudioManager.instance.Play(AudioSplashName);
            }
            Base bulding = collision.GetComponent<Base>();
            bulding.TakeDamageBase(damage); //Function to do damage after this match is in action
            gameObject.SetActive(false);
        }


    }

    private void instanciateFX()
    {
        GameObject effectIns = ObjectPooler.SharedInstance.GetPooledObject(impactEffect.name);
        if (effectIns != null)
        {
            effectIns.transform.position = gameObject.transform.position;
            effectIns.transform.rotation = gameObject.transform.rotation;
            effectIns.SetActive(true);
        }
    }
    /// <summary>
    /// Lets the bullet be shot down. The default health of 10 survives any hit below 10.
    /// </summary>
    public void TakeDamage(float damageAmount) //layout for damage taking to each object
    {
        health -= damageAmount;

        if (health <= 0)
        {
            Die();
        }
    }
    public void Die()
    {
        gameObject.SetActive(false);
    }
}
