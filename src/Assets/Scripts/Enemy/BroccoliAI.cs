/*
 * Removes the enemy once its health is zero or below; the integer Random.Range excludes 3, so it
 * passes 1 or 2 to Movement.SpawnXP.
 */
using UnityEngine;

public class BroccoliAI : MonoBehaviour
{
    public float health = 30f;
    private void Start()
    {

    }
    private void Update()
    {
        if (health <= 0)
        {
            Movement.SpawnXP(Random.Range(1, 3), gameObject.transform.position);
            Destroy(gameObject);
        }
    }
}
