/*
 * Heals the player on contact, then removes itself.
 */
using UnityEngine;

public class AppleAI : MonoBehaviour
{

    public AudioClip ApplePickup;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            SoundFXManager.instance.PlaySoundFXClip(ApplePickup, transform, 0.5f);
            // Heals to full when within 30 of the maximum, and otherwise adds a rounded tenth of
            // the maximum. At maxhealth 100, health 65 becomes 75 and health 75 becomes 100.
            if (Movement.health + 30f >= Movement.maxhealth)
            {
                Movement.health = Movement.maxhealth;
            }
            else
            {
                Movement.health += Mathf.Round(Movement.maxhealth / 10f);
            }
            Destroy(gameObject);
        }
    }
}
