// Stand-in for Discord's Game SDK. No Discord client runs here: UpdateActivity keeps the activity as
// the current status and answers Result.Ok on the next RunCallbacks.
using System.Collections.Generic;

namespace Discord
{
    public enum Result
    {
        Ok
    }

    public enum CreateFlags
    {
        Default
    }

    public struct Activity
    {
        public string State;
        public string Details;
    }

    public class ActivityManager
    {
        public delegate void UpdateActivityHandler(Result result);

        internal readonly List<UpdateActivityHandler> pending = new List<UpdateActivityHandler>();

        public Activity current { get; private set; }

        public void UpdateActivity(Activity activity, UpdateActivityHandler callback)
        {
            current = activity;
            pending.Add(callback);
        }
    }

    public class Discord
    {
        readonly ActivityManager activityManager = new ActivityManager();

        /// <summary>
        /// The client id and flags are ignored and nothing is connected; the real SDK's constructor
        /// creates a core that connects to Discord and throws when that fails.
        /// </summary>
        public Discord(long clientId, ulong flags)
        {
        }

        public ActivityManager GetActivityManager()
        {
            return activityManager;
        }

        public void RunCallbacks()
        {
            List<ActivityManager.UpdateActivityHandler> due = new List<ActivityManager.UpdateActivityHandler>(activityManager.pending);
            activityManager.pending.Clear();
            foreach (ActivityManager.UpdateActivityHandler callback in due)
            {
                callback(Result.Ok);
            }
        }
    }
}
