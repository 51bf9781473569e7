/*
 * Handles the in-game UI: pausing, the stats panel, returning to the main screen and a survival
 * line refreshed every frame.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using TMPro;

public class Button : MonoBehaviour
{
    private bool IsPaused;
    public GameObject FullStats;
    public GameObject PauseAura;
    public GameObject BackroundBlack;
    public TMP_Text survived;
    public AudioClip Select;
    public AudioClip Unpause;


    public void Start()
    {
        FullStats.SetActive(false);
        PauseAura.SetActive(false);
    }
    public void Update()
    {
        // The text shows waves minus one, floored at 0. A waves value of 2 is the only one giving
        // exactly 1, hence the singular branch.
        if (EnemyManager.waves != 2)
        {
            survived.SetText("You survived for " + TimeManager.ActualTime.ToString() + " seconds and " + Mathf.Max(0, EnemyManager.waves - 1) + " waves");

        }
        else
        {
            survived.SetText("You survived for " + TimeManager.ActualTime.ToString() + " seconds and " + Mathf.Max(0, EnemyManager.waves - 1) + " wave");
        }
    }
    public void ToggleInfo()
    {
        if (!FullStats.activeSelf)
        {
            FullStats.SetActive(true);
        }
        else
        {
            FullStats.SetActive(false);
        }
    }
    public void CloseGame()
    {
        // Time.timeScale is global and outlives scene loads, so it is reset here; otherwise
        // quitting while paused would leave the main screen frozen.
        Time.timeScale = 1f;
        SceneManager.LoadScene("Main Screen");
    }
    /// <summary>
    /// Each call flips between paused (timeScale 0, overlays shown) and running (timeScale 1,
    /// overlays hidden), playing a different sound in each direction.
    /// </summary>
    public void PauseGame()
    {
        if (!IsPaused)
        {
            SoundFXManager.instance.PlaySoundFXClip(Select, transform, 0.5f);
            Time.timeScale = 0f;
            IsPaused = true;
            PauseAura.SetActive(true);
            BackroundBlack.SetActive(true);
        }
        else
        {
            SoundFXManager.instance.PlaySoundFXClip(Unpause, transform, 0.5f);
            Time.timeScale = 1f;
            IsPaused = false;
            PauseAura.SetActive(false);
            BackroundBlack.SetActive(false);
        }
    }

}
