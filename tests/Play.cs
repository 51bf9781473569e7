// Drives the game as a player does: the example's scenes and typed commands, a frame at a time where
// a test watches closely. Each test starts the program anew: the scripts keep static state, so what
// a new process would hold is put back first, and xunit runs the tests one after another.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static StringWriter Log;

    public static string Run(string command)
    {
        return Commands.Run(command);
    }

    // The program's start: the Main Screen, after its first frame.
    public static void Start()
    {
        // Each of these is read by the scripts at start, and a value left by an earlier test would
        // carry into this one.
        Time.timeScale = 1f;
        Input.SetAxis("Horizontal", 0f);
        Input.SetAxis("Vertical", 0f);
        MainButtons.difficulty = 2f;
        MainButtons.LowQuality = false;
        MainButtons.plays = 0;
        Movement.IsUpgrading = false;
        // Error output is kept in Log so a test can read what the scripts wrote to it.
        Log = new StringWriter();
        Console.SetError(Log);
        Scenes.Start();
        Run("wait 0.1");
    }

    // Start, the menu buttons given, then StartGame and the loading screen, up to Battle1's first frame.
    public static void NewGame(params string[] menuButtons)
    {
        Start();
        foreach (string button in menuButtons)
        {
            Run("click Menu " + button);
        }
        Run("click Menu StartGame");
        // Loading gets up to 5 s. The extra Step makes Battle1 run its first frame before the test
        // goes on.
        Until(() => Engine.Scene == "Battle1", 5f);
        Step();
    }

    public static void Step()
    {
        Engine.RunFrame();
    }

    // Runs frames until the condition holds; with upgrade, a level-up's first card is taken at once.
    public static void Until(Func<bool> condition, float seconds, bool upgrade = false)
    {
        // The condition is checked before each frame, so this returns at once if it already holds.
        // The assert fails after about seconds / Engine.Step frames.
        for (float t = 0f; !condition(); t += Engine.Step)
        {
            Assert.True(t < seconds, "still waiting after " + seconds + " s");
            if (upgrade)
            {
                // A pending card is taken before the frame runs.
                TakeCard();
            }
            Step();
        }
    }

    // What show prints for that object, or null when it shows nothing.
    public static string Shown(string name)
    {
        foreach (string line in Run("show").Split('\n'))
        {
            // Matching "name: " rather than the bare name keeps a longer name with the same start
            // from matching. The first such line wins.
            if (line.StartsWith(name + ": "))
            {
                return line.Substring(name.Length + 2);
            }
        }
        return null;
    }

    public static List<GameObject> All(string name)
    {
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject obj in Engine.Objects)
        {
            // Inactive objects are skipped even when their name matches.
            if (obj.activeSelf && obj.name == name)
            {
                found.Add(obj);
            }
        }
        return found;
    }

    public static GameObject Player
    {
        get { return GameObject.Find("Player"); }
    }

    public static float Distance(GameObject a, GameObject b)
    {
        return Vector2.Distance(a.transform.position, b.transform.position);
    }

    // The nearest one that the player can reach inside the map's bounds.
    public static GameObject Nearest(string name)
    {
        GameObject nearest = null;
        foreach (GameObject obj in All(name))
        {
            Vector3 p = obj.transform.position;
            // The bounds are strict, so an object exactly on them is skipped. On equal distance
            // the earlier one stays, and null comes back when none is inside.
            if (Math.Abs(p.x) < 185f && Math.Abs(p.y) < 72f && (nearest == null || Distance(Player, obj) < Distance(Player, nearest)))
            {
                nearest = obj;
            }
        }
        return nearest;
    }

    // The player's health and XP, and the XP orbs on the ground, before the last frame that Walk ran.
    public static float HealthBefore;
    public static float XpBefore;
    public static int OrbsBefore;

    // Walks with the axes to within stand metres of the target and waits there until it is gone,
    // taking any level-up's first card on the way.
    public static void Walk(GameObject target, float stand)
    {
        for (float t = 0f; target != null; t += Engine.Step)
        {
            Assert.True(t < 60f, target.name + " still stands after 60 s");
            TakeCard();
            Vector3 to = target.transform.position - Player.transform.position;
            // go scales the offset so the axis vector is at most length 1, shorter when less than
            // one frame's travel is left. For example, speed 8 and step 0.02 give 0.16 m a frame.
            // At 5 m with stand 1, min(1, 4 / 0.16) = 1 and the axes form a unit vector. At 1.1 m,
            // 0.1 / 0.16 = 0.625, so the axes reach only 0.625 in length.
            float go = to.magnitude > stand ? Math.Min(1f, (to.magnitude - stand) / (Movement.speed * Engine.Step)) / to.magnitude : 0f;
            Input.SetAxis("Horizontal", to.x * go);
            Input.SetAxis("Vertical", to.y * go);
            // These are taken just before the frame so that Dropped measures that one frame alone.
            HealthBefore = Movement.health;
            XpBefore = Movement.xpcount;
            OrbsBefore = All("xp(Clone)").Count;
            Step();
        }
        // The axes are cleared so the player stops once the target is gone.
        Input.SetAxis("Horizontal", 0f);
        Input.SetAxis("Vertical", 0f);
    }

    // The XP orbs that the last frame of Walk dropped: those on the ground and those picked up.
    public static int Dropped()
    {
        // Each picked-up orb is counted as difficulty XP. With difficulty 2 and XP up by 4, that
        // is 2 orbs, added to the change in the count on the ground. Math.Round absorbs float
        // error in the division.
        return All("xp(Clone)").Count - OrbsBefore + (int)Math.Round((Movement.xpcount - XpBefore) / MainButtons.difficulty);
    }

    public static void TakeCard()
    {
        if (GameObject.Find("Upgrade1") != null)
        {
            Run("click Upgrade1 Ugrade");
        }
    }

    // Runs in a wide circle with the axes, faster than the broccoli, taking any level-up's first card.
    public static void Kite(float seconds)
    {
        // Each pass covers 0.25 s, and the angle grows by 0.35 rad a second. (-sin, cos) is always
        // of length 1, so one lap takes 2π / 0.35 ≈ 18 s.
        for (float t = 0f; t < seconds; t += 0.25f)
        {
            Input.SetAxis("Horizontal", -(float)Math.Sin(t * 0.35f));
            Input.SetAxis("Vertical", (float)Math.Cos(t * 0.35f));
            TakeCard();
            Run("wait 0.25");
        }
        Input.SetAxis("Horizontal", 0f);
        Input.SetAxis("Vertical", 0f);
    }

    // Reaches the next level and chooses that upgrade on the first card; returns what the card showed.
    public static string Upgrade(int category, int type)
    {
        string xp = Shown("XpDisplay");
        // XP is set to the threshold after the '/' of XpDisplay, such as 11 from "3/11", so the
        // next frames bring the level-up.
        Movement.xpcount = float.Parse(xp.Substring(xp.IndexOf('/') + 1));
        Until(() => GameObject.Find("Upgrade1") != null, 1f);
        // The card's choice is overwritten before the frame that draws it, so the card shows and
        // gives this upgrade.
        Movement.UpgradeCategory1 = category;
        Movement.UpgradeType1 = type;
        Step();
        string card = Shown("Upgrade1");
        Run("click Upgrade1 Ugrade");
        // This frame applies the upgrade before the caller reads its values.
        Step();
        return card;
    }
}
