/*
 * Holds the main-menu and new-game buttons, plus static settings that survive scene loads: play
 * count, quality flag and difficulty. Start shows the previous run's result and refreshes the
 * labels. StartGame resets every run-scoped static in other classes before it loads the Loading
 * scene.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
using TMPro;

public class MainButtons : MonoBehaviour
{
    public static int plays = 0;
    public static bool LowQuality = false;
    public static float difficulty = 2f;
    public GameObject UpdateInfo1;
    public TMP_Text gamestart;
    public TMP_Text diff, quality;
    public TMP_Text survived;
    void Start()
    {
        if (plays > 0)
        {
            if (EnemyManager.waves != 2)
            {
                survived.SetText("You survived for " + TimeManager.ActualTime.ToString() + " seconds and " + Mathf.Max(0, EnemyManager.waves - 1) + " waves");
            }
            else
            {
                survived.SetText("You survived for " + TimeManager.ActualTime.ToString() + " seconds and " + Mathf.Max(0, EnemyManager.waves - 1) + " wave");
            }
        }
        // SwitchDif cycles with a period of 3 and SwitchQuality with a period of 2, so these calls
        // leave both values as they were while writing their labels. For example, difficulty 2
        // goes to 3, then 1, then 2, and ends showing Normal.
        SwitchDif();
        SwitchDif();
        SwitchDif();
        SwitchQuality();
        SwitchQuality();
        if (plays > 0)
        {
            gamestart.SetText("Start New Game");
            gamestart.fontSize = 15f;
        }


    }
    public void StartGame()
    {
        // Statics live for the whole app session, so without these resets a new run would keep the
        // last run's upgrades, waves and stats.
        plays++;
        Movement.speed = 9f;
        // Higher difficulty values are easier: health is 120 on Easy (3), 100 on Normal (2) and 80
        // on Hard (1), with regen of 1.1, 1.0 and 0.9.
        Movement.health = 60f+difficulty*20f;
        Movement.maxhealth = 60f+difficulty*20f;
        Movement.critmultiplier = 2f;
        Movement.critchance = 1f;
        Movement.regen = 0.8f+difficulty/10f;
        Movement.defence = 0f;
        Movement.xprange = 1.5f;
        XpAI.xpspeed = 10f;

        Upgrading.MakeArrayZero();
        NdMapGenerator.Decorations = new int[2005, 2005];

        // These mirror the AttackController field initializers, which run only once per session,
        // so the two lists must be kept equal.
        AttackController.DaggerDirection = 0;
        AttackController.DaggerLevel = 0;
        AttackController.DaggerDamage = 3f;
        AttackController.DaggerAmount = 3f;
        AttackController.DaggerCooldown = 2.5f;
        AttackController.DaggerSpeed = 16f;

        AttackController.OrbitDamage = 10f;
        AttackController.OrbitSpeed = 4.5f;
        AttackController.OrbitDistance = 1.8f;

        AttackController.ShotLevel = 0;
        AttackController.ShotDamage = 28f;
        AttackController.ShotAmount = 1f;
        AttackController.ShotCooldown = 8f;
        AttackController.ShotSpeed = 22f;

        AttackController.RainLevel = 0;
        AttackController.RainDamage = 0.5f;
        AttackController.RainSpeed = 15f;
        AttackController.RainPower = 4f;


        TimeManager.time = 0.5f;
        EnemyManager.waves = 0;

        Movement.xpcount = 0f;
        Movement.LevelCounter = 1;


        SceneManager.LoadScene("Loading", LoadSceneMode.Single);
    }
    public void ExitGame()
    {
        Application.Quit();
    }
    public void LoadGameSettings()
    {
        SceneManager.LoadScene("NewGame");
    }
    public void LoadMainScreen()
    {
        SceneManager.LoadScene("Main Screen");
    }
    public void ShowUpdateInfo()
    {
        if (!UpdateInfo1.activeSelf)
        {
            UpdateInfo1.SetActive(true);
        }
        else
        {
            UpdateInfo1.SetActive(false);
        }
    }
    /// <summary>
    /// Cycles Normal (2) to Easy (3) to Hard (1) and back; any other value stays as it is, with no
    /// label change.
    /// </summary>
    public void SwitchDif()
    {
        if (difficulty == 2f)
        {
            difficulty = 3f;
            diff.SetText("Easy");
        }
        else if (difficulty == 3f)
        {
            difficulty = 1f;
            diff.SetText("Hard");
        }
        else if (difficulty == 1f)
        {
            difficulty = 2f;
            diff.SetText("Normal");
        }
    }

    public void SwitchQuality()
    {
        if (!LowQuality)
        {
            LowQuality = true;
            quality.SetText("Low Quality");
        }
        else if (LowQuality)
        {
            LowQuality = false;
            quality.SetText("High Quality");
        }
    }
}
