/*
 * Pulls an experience pickup toward the player once it is within Movement.xprange. On player
 * contact it adds MainButtons.difficulty to Movement.xpcount, so Easy (3) gives three times what
 * Hard (1) gives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class XpAI : MonoBehaviour
{
    public static float xpspeed = 10f;
    public AudioClip XpPickup;
    public GameObject player;

    public void Start()
    {
        gameObject.SetActive(true);

        // Only orbs whose x plus y is at most 500 get the 60 s timeout; the others never expire on
        // their own.
        if (gameObject.transform.position.x + gameObject.transform.position.y <= 500)
        {
            StartCoroutine(Destroy(60f));
        }
    }

    private void Update()
    {
        if (Vector2.Distance(player.transform.position, gameObject.transform.position) < Movement.xprange)
        {
            Vector3 newPosition = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z);
            transform.position = Vector3.MoveTowards(transform.position, newPosition, xpspeed * Time.deltaTime);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            SoundFXManager.instance.PlaySoundFXClip(XpPickup, transform, 0.2f);
            Movement.xpcount += MainButtons.difficulty;
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Inside this method, Destroy(gameObject) binds to Object.Destroy, because this Destroy(float)
    /// cannot take a GameObject.
    /// </summary>
    private IEnumerator Destroy(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(gameObject);
    }
}
