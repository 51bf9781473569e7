/*
 * Counts seconds of scaled game time while the player lives and shows the whole seconds as
 * ActualTime, which EnemyManager reads for wave timing.
 */
using UnityEngine;
using TMPro;
using UnityEngine.EventSystems;

public class TimeManager : MonoBehaviour
{
    public static int ActualTime;
    /// <summary>
    /// Starting at 0.5 makes ActualTime, a truncation, tick over at 0.5 s, 1.5 s and so on.
    /// </summary>
    public static float time = 0.5f;

    public TMP_Text TimeDisplay;
    bool IsAlive = true;
    
    
    

    public void Start() {
            StartTimer();
    }

    public void Update() {

        DisplayTime();
        if(IsAlive) {
            StartTimer();
        }

        if(Movement.health <= 0) {
            IsAlive = false;
        }
    }

    public void DisplayTime() {
        ActualTime = (int)(time);
        TimeDisplay.SetText(ActualTime.ToString());
    }

    public void StartTimer () {
        time += Time.deltaTime;
    }
}
