/*
 * Applies orbit-attack hits to whatever its trigger touches: loot boxes, big loot boxes and
 * enemies, told apart by tag. Each hit plays that tag's sound, subtracts
 * AttackController.OrbitDamage times Movement.crit() from the target's health and starts
 * Movement.DamageTaken on the target. The target's own Update destroys it once its health is zero
 * or below.
 */
using UnityEngine;

public class BaseAttackAI : MonoBehaviour
{
    public AudioClip LootBoxDamage, BigLootBoxDamage, EnemyHurt;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "LootBox")
        {
            SoundFXManager.instance.PlaySoundFXClip(LootBoxDamage, transform, 1.5f);
            var script = collision.gameObject.GetComponent<BarrelAI>();
            script.health = script.health - AttackController.OrbitDamage * Movement.crit();
            Debug.Log(script.health);
            // The coroutine runs on this attack object, so deactivating or destroying the orb
            // stops it.
            StartCoroutine(Movement.DamageTaken(collision.gameObject));


        }
        else if (collision.gameObject.tag == "BigLootBox")
        {

            SoundFXManager.instance.PlaySoundFXClip(BigLootBoxDamage, transform, 0.5f);
            var script = collision.gameObject.GetComponent<RareBarrelAI>();
            script.health = script.health - AttackController.OrbitDamage * Movement.crit();
            Debug.Log(script.health);
            StartCoroutine(Movement.DamageTaken(collision.gameObject));


        }
        else if (collision.gameObject.tag == "Enemy")
        {
            SoundFXManager.instance.PlaySoundFXClip(EnemyHurt, transform, 0.1f);
            collision.gameObject.GetComponent<BroccoliAI>().health -= AttackController.OrbitDamage * Movement.crit();
            StartCoroutine(Movement.DamageTaken(collision.gameObject));
        }


    }
}
