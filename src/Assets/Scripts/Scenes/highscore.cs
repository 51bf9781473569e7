/*
 * Each frame, raises the stored PlayerPrefs high score to waves minus one when that is larger,
 * saves it and, after the first play, shows it with the singular for exactly 1. Mathf.Min with a
 * single argument returns that argument.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using TMPro;

public class highscore : MonoBehaviour
{
    public TMP_Text hiscore;

    void Update()
    {

        int HighScore = PlayerPrefs.GetInt("highscore", 0);
        if (Mathf.Min(EnemyManager.waves - 1) > HighScore)
        {
            HighScore = Mathf.Min(EnemyManager.waves - 1);
        }
        PlayerPrefs.SetInt("highscore", HighScore);
        if (MainButtons.plays > 0)
        {
            if (HighScore != 1)
            {
                hiscore.SetText("High Score: " + HighScore.ToString() + " waves");
            }
            else
            {
                hiscore.SetText("High Score: " + HighScore.ToString() + " wave");
            }
        }
    }


}
