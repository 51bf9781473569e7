/*
 * Destroys the loot box once hit scripts bring its health to zero or below, after playing a sound
 * and spawning experience that rises with Movement.LevelCounter.
 */
using UnityEngine;

public class BarrelAI : MonoBehaviour
{
    public float health = 50f;
    public AudioClip BarrelDestroy;
    void Update()
    {
        if (health <= 0)
        {
            SoundFXManager.instance.PlaySoundFXClip(BarrelDestroy, transform, 2f);
            Movement.SpawnXP(Random.Range(5+(Movement.LevelCounter)/5, 9+(Movement.LevelCounter)/5), gameObject.transform.position);
            Destroy(gameObject);
        }
    }
}
