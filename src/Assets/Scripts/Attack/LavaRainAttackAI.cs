/*
 * Applies lava-rain hits on trigger contact with objects tagged LootBox, BigLootBox or Enemy.
 * Unlike the other attack scripts, it subtracts a flat AttackController.RainDamage with no crit
 * roll and no sound. It then starts Movement.DamageTaken on the target.
 */
using UnityEngine;

public class LavaRainAttackAI : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "LootBox")
        {
            collision.gameObject.GetComponent<BarrelAI>().health -= AttackController.RainDamage;
            StartCoroutine(Movement.DamageTaken(collision.gameObject));


        }
        else if (collision.gameObject.tag == "BigLootBox")
        {

            collision.gameObject.GetComponent<RareBarrelAI>().health -= AttackController.RainDamage;
            StartCoroutine(Movement.DamageTaken(collision.gameObject));
        }
        else if (collision.gameObject.tag == "Enemy")
        {
            collision.gameObject.GetComponent<BroccoliAI>().health -= AttackController.RainDamage;
            StartCoroutine(Movement.DamageTaken(collision.gameObject));
        }

    }
}
