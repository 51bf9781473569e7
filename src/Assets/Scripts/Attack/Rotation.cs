/*
 * Flips localScale.x each frame so that it is negative while the player is to the right and
 * positive while the player is to the left; at equal x the scale is left unchanged.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    public GameObject player;

    private void Update()
    {
        Vector3 newScale = gameObject.transform.localScale;

        if (player.transform.position.x > gameObject.transform.position.x && gameObject.transform.localScale.x > 0)
        {
            newScale.x *= -1;
        }
        else if (player.transform.position.x < gameObject.transform.position.x && gameObject.transform.localScale.x < 0)
        {
            newScale.x *= -1;
        }

        gameObject.transform.localScale = newScale;
    }
}
