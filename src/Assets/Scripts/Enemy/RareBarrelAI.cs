/*
 * Destroys the big loot box at zero health or below, after playing a sound and passing
 * Movement.SpawnXP a larger, LevelCounter-raised amount.
 */
using UnityEngine;

public class RareBarrelAI : MonoBehaviour
{
    public float health = 100f;
    public AudioClip BarrelDestroy;

    void Update()
    {
        if (health <= 0)
        {
            SoundFXManager.instance.PlaySoundFXClip(BarrelDestroy, transform, 1f);
            Movement.SpawnXP(Random.Range(40+(Movement.LevelCounter)/5, 50+(Movement.LevelCounter)/5), gameObject.transform.position);
            Destroy(gameObject);
        }
    }
}
