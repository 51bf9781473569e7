/*
 * Starts a Discord client when the scene starts and sets the rich presence state to singleplayer,
 * logging whether the update succeeded.
 */
using UnityEngine;
using Discord;

public class DiscordController : MonoBehaviour
{

    public Discord.Discord discord;
    void Start()
    {
        // Discord application id (placeholder)
        discord = new Discord.Discord(0L,(System.UInt64)Discord.CreateFlags.Default);

        var activityManager = discord.GetActivityManager();
        var activity = new Discord.Activity
        {
            Details = "",
            State = "Playing Singleplayer",

        };
        activityManager.UpdateActivity(activity, res =>
        {
            if (res == Discord.Result.Ok)
            {
                UnityEngine.Debug.Log("Discord status set!");
            }
            else
            {
                UnityEngine.Debug.LogError("Discord status failed");
            }
        });
    }

    /// <summary>
    /// RunCallbacks must be pumped every frame, because the UpdateActivity result callback is
    /// delivered from inside it.
    /// </summary>
    void Update()
    {
        discord.RunCallbacks();
    }
}
