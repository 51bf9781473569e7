/*
 * Applies dagger hits on trigger contact with objects tagged LootBox, BigLootBox or Enemy; other
 * tags are ignored. Each hit plays that tag's sound, subtracts AttackController.DaggerDamage times
 * Movement.crit() from the matching health component and starts Movement.DamageTaken on the
 * target.
 */
using UnityEngine;

public class DaggerAttackAI : MonoBehaviour
{
    public AudioClip LootBoxDamage, BigLootBoxDamage, EnemyHurt;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "LootBox")
        {
            SoundFXManager.instance.PlaySoundFXClip(LootBoxDamage, transform, 1.5f);
            // Every object tagged LootBox must carry a BarrelAI, because the GetComponent result
            // is used directly.
            collision.gameObject.GetComponent<BarrelAI>().health -= AttackController.DaggerDamage * Movement.crit();
            StartCoroutine(Movement.DamageTaken(collision.gameObject));


        }
        else if (collision.gameObject.tag == "BigLootBox")
        {
            SoundFXManager.instance.PlaySoundFXClip(BigLootBoxDamage, transform, 0.5f);

            collision.gameObject.GetComponent<RareBarrelAI>().health -= AttackController.DaggerDamage * Movement.crit();
            StartCoroutine(Movement.DamageTaken(collision.gameObject));


        }
        else if (collision.gameObject.tag == "Enemy")
        {

            SoundFXManager.instance.PlaySoundFXClip(EnemyHurt, transform, 0.1f);
            collision.gameObject.GetComponent<BroccoliAI>().health -= AttackController.DaggerDamage * Movement.crit();
            StartCoroutine(Movement.DamageTaken(collision.gameObject));

        }

    }
}
