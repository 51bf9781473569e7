/*
 * Walks an enemy toward the player and strikes the player on a timer while in range, with stats
 * that grow with the wave count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MeleeFollow : MonoBehaviour
{

    public GameObject player;
    public float speed = 6f;
    public float atkspeed = 1f;
    public float dmg = 10f;
    public float range = 1.5f;
    private bool IsAttacking;
    private int DidDamage;

    void Update()
    {

        // Integer division makes these rise in steps. At wave 25, speed is 8, damage 20 and range
        // 1.6; the delay stays 1 until wave 100, where it hits its 0.5 floor.
        speed = 6 + (EnemyManager.waves / 10);
        atkspeed = Mathf.Max(0.5f, 1 - (EnemyManager.waves / 10 / 10));
        dmg = 10 + 5 * (EnemyManager.waves / 10);
        range = 1.5f + 0.02f * (EnemyManager.waves / 5);
        if (Vector3.Distance(player.transform.position, gameObject.transform.position) > range && !IsAttacking)
        {
            DidDamage = 0;
            Vector3 newPosition = new Vector3(player.transform.position.x, player.transform.position.y, gameObject.transform.position.z);
            transform.position = Vector3.MoveTowards(transform.position, newPosition, speed * Time.deltaTime);


        }
        else if (!IsAttacking)
        {
            // The first strike after closing in waits a tenth of the delay and later strikes wait
            // the full delay. IsAttacking stops both movement and new strikes until DoDamage
            // finishes, and DoDamage rechecks the range before it hits.
            if (DidDamage == 0)
            {
                StartCoroutine(DoDamage(0.1f));
            }
            else
            {
                StartCoroutine(DoDamage(1f));
            }
            IsAttacking = true;
            DidDamage++;
        }
    }


    public IEnumerator DoDamage(float atkmultiplier)
    {
        yield return new WaitForSeconds(atkspeed * atkmultiplier);

        if (Vector3.Distance(player.transform.position, gameObject.transform.position) <= range)
        {
            Movement.TakeDamage(dmg);
        }
        IsAttacking = false;
    }

}
