/*
 * Moves the object along its local right axis at moveSpeed units per second and removes it after
 * one second. Touching an Enemy-tagged collider activates a pooled hit-particle object at the same
 * position and rotation, then destroys the trail at once.
 */
using UnityEngine;

public class MoveTrail : MonoBehaviour
{

    public int moveSpeed = 50;

    public GameObject hitParticles;


    // Update is called once per frame
    void Update()
    {

        transform.Translate(Vector3.right * Time.deltaTime * moveSpeed);
        Destroy(gameObject, 1);
    }

    void OnTriggerEnter2D(Collider2D other)
    {


        if (other.CompareTag("Enemy"))
        {
            // The pooled object is looked up by the prefab's name; if none is returned, no
            // particles appear but the trail is still destroyed.
            GameObject pool = ObjectPooler.SharedInstance.GetPooledObject(hitParticles.name);
            if (pool != null)
            {
                pool.transform.position = transform.position;
                pool.transform.rotation = transform.rotation;
                pool.SetActive(true);
            }

            Destroy(gameObject);
        }

    }
}
