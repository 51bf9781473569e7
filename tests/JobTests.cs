// One test for each job of the game, driven through the example's scenes as a player drives them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
    static readonly string[] Stones = { "stone1(Clone)", "stone2(Clone)", "stone3(Clone)", "stone4(Clone)" };
    static readonly string[] Mushrooms = { "mushroom1(Clone)", "mushroom2(Clone)", "mushroom3(Clone)" };
    static readonly string[] Grass = { "grass1(Clone)", "grass2(Clone)", "grass3(Clone)", "grass4(Clone)", "smallgrass1(Clone)", "smallgrass2(Clone)", "smallgrass3(Clone)", "leaf1(Clone)", "leaf2(Clone)" };

    /// <summary>
    /// Sums the live objects of every name given, so a name listed twice is counted twice.
    /// </summary>
    static int Count(params string[] names)
    {
        int count = 0;
        foreach (string name in names)
        {
            count += Play.All(name).Count;
        }
        return count;
    }

    [Fact]
    public void Menu_SwitchesDifficultyAndQuality_ShowsUpdateInfo_OpensSettingsAndBack_Exits()
    {
        Play.Start();
        Assert.Contains("| Normal | High Quality", Play.Shown("Menu"));
        Play.Run("click Menu SwitchDif");
        Assert.Contains("| Easy |", Play.Shown("Menu"));
        // Clicks cycle Normal, Easy, Hard, Normal. Easy sets the XP multiplier to 3 and Hard sets
        // it to 1.
        Assert.Equal(3f, MainButtons.difficulty);
        Play.Run("click Menu SwitchDif");
        Assert.Contains("| Hard |", Play.Shown("Menu"));
        Assert.Equal(1f, MainButtons.difficulty);
        Play.Run("click Menu SwitchDif");
        Assert.Contains("| Normal |", Play.Shown("Menu"));
        Play.Run("click Menu SwitchQuality");
        Assert.Contains("| Low Quality", Play.Shown("Menu"));
        Assert.True(MainButtons.LowQuality);
        Play.Run("click Menu SwitchQuality");
        Assert.Contains("| High Quality", Play.Shown("Menu"));
        Assert.Null(Play.Shown("UpdateInfo1"));
        Play.Run("click Menu ShowUpdateInfo");
        Assert.NotNull(Play.Shown("UpdateInfo1"));
        Play.Run("click Menu ShowUpdateInfo");
        Assert.Null(Play.Shown("UpdateInfo1"));
        Play.Run("click Menu LoadGameSettings");
        // A scene load only happens at the end of a frame, so the test waits before it checks the
        // scene.
        Play.Run("wait 0.1");
        Assert.Equal("NewGame", Engine.Scene);
        Play.Run("click Menu LoadMainScreen");
        Play.Run("wait 0.1");
        Assert.Equal("Main Screen", Engine.Scene);
        Play.Run("click Menu ExitGame");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void StartGame_ResetsEveryStatAndUpgrade_ThenLoads()
    {
        Play.NewGame();
        Play.Upgrade(1, 2);
        Play.Upgrade(3, 1);
        Play.Upgrade(2, 1);
        Movement.TakeDamage(30f);
        Play.Run("wait 2");
        Play.Run("click Pause CloseGame");
        Play.Run("wait 0.1");
        // Decorations still holds 1 from the game just closed, so the next assert proves that
        // StartGame clears it.
        Assert.Contains(1, NdMapGenerator.Decorations.Cast<int>());
        Play.Run("click Menu StartGame");
        Assert.DoesNotContain(1, NdMapGenerator.Decorations.Cast<int>());
        Assert.Equal(9f, Movement.speed);
        Assert.Equal(100f, Movement.health);
        Assert.Equal(0, Upgrading.upg[3, 1]);
        Assert.Equal(0, AttackController.DaggerLevel);
        Assert.Equal(10f, AttackController.OrbitDamage);
        Assert.Equal(1, Movement.LevelCounter);
        Assert.Equal(0f, Movement.xpcount);
        Assert.Equal(0.5f, TimeManager.time);
        // The click only requests the load; the scene changes once a frame ends.
        Play.Step();
        Assert.Equal("Loading", Engine.Scene);
    }

    [Fact]
    public void Loading_AnimatesItsText_ThenOpensBattle()
    {
        Play.Start();
        Play.Run("click Menu StartGame");
        Play.Step();
        Play.Step();
        float speed = GameObject.Find("Loading").GetComponent<Animator>().speed;
        // The animator speed is random, and the timing of the scene switch below depends on it.
        Assert.InRange(speed, 1.7f, 2.2f);
        Assert.Equal("Loading.", Play.Shown("Loading"));
        Play.Run("wait 0.3");
        Assert.Equal("Loading..", Play.Shown("Loading"));
        Play.Run("wait 0.25");
        Assert.Equal("Loading...", Play.Shown("Loading"));
        // The total wait so far is 2.9 - speed seconds (0.9 s at speed 2). The scene must still be
        // Loading here and Battle1 0.15 s later, so the switch falls inside that window.
        Play.Run("wait " + (3f - speed - 0.65f).ToString(System.Globalization.CultureInfo.InvariantCulture));
        Assert.Equal("Loading", Engine.Scene);
        Play.Run("wait 0.15");
        Assert.Equal("Battle1", Engine.Scene);
    }

    [Fact]
    public void Map_PlacesWallsEggBarrelsAndDecorations_AQuarterOnLowQuality_AndRegrowsApples()
    {
        Play.NewGame();
        // Walls, the egg and the barrel total are fixed, while the share of rare barrels and the
        // mushroom count vary, so those two are checked as ranges.
        Assert.Equal(188, Count("wall(Clone)"));
        Assert.Equal(648, Count("verticalwall(Clone)"));
        Assert.True(Math.Abs(Assert.Single(Play.All("egg1(Clone)")).transform.position.x) >= 150f);
        Assert.Equal(71, Count("barrel(Clone)", "barrel2(Clone)"));
        Assert.InRange(Count("barrel2(Clone)"), 0, 20);
        Assert.Equal(181, Count(Stones));
        Assert.InRange(Count(Mushrooms), 190, 211);
        Assert.Equal(2201, Count(Grass));
        Assert.Equal(14, Count("apple(Clone)"));
        // A new apple appears after about 30 s: there are 14 at 29.9 s and 15 at 30.1 s.
        Play.Run("wait 29.9");
        Assert.Equal(14, Count("apple(Clone)"));
        Play.Run("wait 0.2");
        Assert.Equal(15, Count("apple(Clone)"));

        Play.Start();
        Play.Run("click Menu SwitchQuality");
        Play.Run("click Menu StartGame");
        Play.Step();
        Movement.LevelCounter = 200;
        Play.Until(() => Engine.Scene == "Battle1", 2f);
        Play.Step();
        // Low quality places about a quarter: 181 stones become 46, and 2201 grass and leaves
        // become 551.
        Assert.Equal(46, Count(Stones));
        Assert.InRange(Count(Mushrooms), 45, 53);
        Assert.Equal(551, Count(Grass));
        Play.Run("wait 10.1");
        Assert.Equal(15, Count("apple(Clone)"));
        // The destroyed-object error's message contains "destroyed", so this shows that no script
        // touched a destroyed object.
        Assert.DoesNotContain("destroyed", Play.Log.ToString());
    }

    [Fact]
    public void Player_MovesWithTheAxes_CameraFollowsInsideTheMap_BarsStatsFpsAndRegeneration()
    {
        Play.NewGame();
        Vector3 start = Play.Player.transform.position;
        Play.Run("axis Horizontal 1");
        Play.Run("wait 1");
        // At 9 m/s for 1 s the player moves +9, compared to one decimal.
        Assert.Equal(start.x + 9f, Play.Player.transform.position.x, 1);
        Vector3 camera = GameObject.Find("Main Camera").transform.position;
        Assert.Equal(Play.Player.transform.position.x, camera.x);
        Assert.Equal(-5f, camera.z);
        Play.Run("wait 25");
        // The player walks past 189.75, but the camera stops there at the map edge.
        Assert.True(Play.Player.transform.position.x > 189.75f);
        Assert.Equal(189.75f, GameObject.Find("Main Camera").transform.position.x);
        Play.Run("axis Horizontal 0");
        Assert.Equal("60 fps", Play.Shown("FPSDisplay"));
        Assert.StartsWith("Speed: 9m/s / Regen: 1hp/s / Max Health: 100hp", Play.Shown("Stats"));
        Movement.TakeDamage(50f);
        Play.Step();
        Assert.Equal(Movement.health.ToString(), Play.Shown("HpDisplay"));
        Assert.Equal(Movement.health / 100f, GameObject.Find("HpBarfill").transform.localScale.x);
        Play.Run("wait 3");
        // Regeneration at 1 hp/s over 3 s takes 50 hp to about 53; the range allows one tick more
        // or less.
        Assert.InRange(Movement.health, 52f, 54f);
    }

    [Fact]
    public void Orbs_CircleThePlayer_OneToThree_AndHitBarrels()
    {
        Play.NewGame();
        GameObject orb = GameObject.Find("BaseAttack1");
        Vector3 before = orb.transform.position;
        Play.Run("wait 0.2");
        Assert.NotEqual(before, orb.transform.position);
        // Orbs circle at radius 1.8, checked to two decimals.
        Assert.Equal(1.8f, Play.Distance(orb, Play.Player), 2);
        Assert.Null(GameObject.Find("BaseAttack2"));
        // Each Upgrade(2, 4) adds one orb, up to three.
        Play.Upgrade(2, 4);
        Play.Run("wait 1");
        Assert.Equal(1.8f, Play.Distance(GameObject.Find("BaseAttack2"), Play.Player), 2);
        Assert.Null(GameObject.Find("BaseAttack3"));
        Play.Upgrade(2, 4);
        Play.Run("wait 0.1");
        Assert.Equal(1.8f, Play.Distance(GameObject.Find("BaseAttack3"), Play.Player), 2);
        GameObject barrel = Play.Nearest("barrel(Clone)");
        BarrelAI target = barrel.GetComponent<BarrelAI>();
        Play.Walk(barrel, 2.5f);
        Assert.True(target.health <= 0f);
        // Health ending on a multiple of 10 shows that every orb hit dealt the 10 set as
        // OrbitDamage.
        Assert.Equal(0f, target.health % 10f);
    }

    [Fact]
    public void Daggers_OnceUnlocked_PulseInOneTwoThreeFourOrEightDirections()
    {
        Play.NewGame();
        Play.Run("wait 1");
        Assert.Empty(Play.All("dagger(Clone)"));
        Play.Upgrade(3, 1);
        foreach (int directions in new[] { 1, 2, 3, 4, 8 })
        {
            // Waits for the count set by the last upgrade and for the previous volley to be gone,
            // so the next volley is counted whole.
            Play.Until(() => AttackController.DaggerDirection == directions && Play.All("dagger(Clone)").Count == 0, 5f);
            Play.Until(() => Play.All("dagger(Clone)").Count > 0, 5f);
            Assert.Equal(directions, Play.All("dagger(Clone)").Count);
            Assert.True(Play.All("dagger(Clone)")[0].transform.position.x > Play.Player.transform.position.x);
            // Each Upgrade(3, 5) moves the count along 1, 2, 3, 4, 8.
            Play.Upgrade(3, 5);
        }
        Assert.DoesNotContain("destroyed", Play.Log.ToString());
    }

    [Fact]
    public void PowerShot_OnceUnlocked_ShootsInRandomDirections()
    {
        Play.NewGame();
        Play.Run("wait 1");
        Assert.Empty(Play.All("shot(Clone)"));
        Play.Upgrade(4, 1);
        List<float> angles = new List<float>();
        for (int i = 0; i < 2; i++)
        {
            Play.Until(() => Play.All("shot(Clone)").Count > 0, 9f);
            GameObject shot = Play.All("shot(Clone)")[0];
            Vector3 from = shot.transform.position;
            Play.Run("wait 0.1");
            // 2.2 units in 0.1 s is 22 units/s, along the shot's up vector.
            Assert.Equal(2.2f, Vector3.Distance(from, shot.transform.position), 1);
            Assert.Equal(shot.transform.up.x, (shot.transform.position - from).x / 2.2f, 1);
            angles.Add(shot.transform.rotation.eulerAngles.z);
            // A shot is destroyed within 1 s, so the second pass finds a new one.
            Play.Until(() => shot == null, 1f);
        }
        // The directions are random, so equal angles would fail this only by chance.
        Assert.NotEqual(angles[0], angles[1]);
        Assert.DoesNotContain("destroyed", Play.Log.ToString());
    }

    [Fact]
    public void LavaRain_OnceUnlocked_DropsFallAroundThePlayer()
    {
        Play.NewGame();
        Play.Run("wait 1");
        Assert.Empty(Play.All("LavaRain(Clone)"));
        Play.Upgrade(5, 1);
        Play.Until(() => Play.All("LavaRain(Clone)").Count > 0, 1f);
        Vector3 player = Play.Player.transform.position;
        List<GameObject> drops = Play.All("LavaRain(Clone)");
        // A volley is 4 drops, spread from 17.5 left to 30 right of the player and from 9.5 to 12
        // above.
        Assert.Equal(4, drops.Count);
        foreach (GameObject drop in drops)
        {
            Assert.InRange(drop.transform.position.x, player.x - 17.5f, player.x + 30f);
            Assert.InRange(drop.transform.position.y, player.y + 9.5f, player.y + 12f);
        }
        float height = drops[0].transform.position.y;
        Play.Run("wait 0.5");
        Assert.True(drops[0].transform.position.y < height - 5f);
        // Further volleys follow within the next 0.5 s.
        Assert.True(Play.All("LavaRain(Clone)").Count >= 16);
        Play.Run("wait 1");
        Assert.DoesNotContain("destroyed", Play.Log.ToString());
    }

    [Fact]
    public void BarrelsRareBarrelsAndBroccoli_DieAtZeroHealth_AndDropXp()
    {
        Play.NewGame();
        GameObject barrel = Play.Nearest("barrel(Clone)");
        Play.Walk(barrel, 2.5f);
        // A plain barrel gives 5 to 8, a rare barrel 40 to 49, and a broccoli 1 or 2.
        Assert.InRange(Play.Dropped(), 5, 8);
        Play.Walk(Play.Nearest("barrel2(Clone)"), 2.5f);
        Assert.InRange(Play.Dropped(), 40, 49);
        Play.Upgrade(2, 4);
        Play.Upgrade(2, 4);
        for (int i = 0; i < 5; i++)
        {
            Play.Upgrade(2, 1);
        }
        Play.Until(() => Play.All("broccoli(Clone)").Count > 0, 40f, true);
        Play.Walk(Play.All("broccoli(Clone)")[0], 1.5f);
        Assert.InRange(Play.Dropped(), 1, 2);
    }

    [Fact]
    public void Xp_IsPulledInWithinMagnetRange_PickupAddsXpByDifficulty_DroppedOrbVanishesAfter60s()
    {
        // Runs once on Normal and once on Easy, where each XP orb counts 3.
        foreach (string[] menu in new[] { new string[0], new[] { "SwitchDif" } })
        {
            Play.NewGame(menu);
            for (int i = 0; i < 5; i++)
            {
                // defence 11: the broccoli cannot hurt, so the player can stand and watch
                Play.Upgrade(1, 6);
            }
            List<GameObject> near = new List<GameObject>();
            List<GameObject> far = new List<GameObject>();
            // Barrels are broken until one drop lands both inside and outside magnet range. The
            // 0.1 margins keep orbs on the edge out of both lists.
            for (int barrels = 0; near.Count == 0 || far.Count == 0; barrels++)
            {
                Assert.True(barrels < 4, "no barrel dropped XP both near and far");
                GameObject barrel = Play.Nearest("barrel(Clone)");
                Vector3 spot = barrel.transform.position;
                Play.Walk(barrel, 1.5f);
                // Only orbs within 1.6 of the barrel's spot belong to this drop.
                List<GameObject> dropped = Play.All("xp(Clone)").FindAll(orb => Vector2.Distance(orb.transform.position, spot) < 1.6f);
                near = dropped.FindAll(orb => Play.Distance(orb, Play.Player) < Movement.xprange - 0.1f);
                far = dropped.FindAll(orb => Play.Distance(orb, Play.Player) > Movement.xprange + 0.1f);
            }
            float dropTime = TimeManager.time;
            List<Vector3> farPositions = far.ConvertAll(orb => orb.transform.position);
            while (near.Exists(orb => orb != null))
            {
                int ahead = Play.All("xp(Clone)").Count;
                float xp = Movement.xpcount;
                int level = Movement.LevelCounter;
                // A level-up card stops time, so one is taken before every step.
                Play.TakeCard();
                Play.Step();
                // Checked only on frames without a level-up, where the XP count grows by the orbs
                // picked up times the difficulty.
                if (Movement.LevelCounter == level)
                {
                    Assert.Equal((ahead - Play.All("xp(Clone)").Count) * MainButtons.difficulty, Movement.xpcount - xp);
                }
            }
            // Orbs beyond magnet range must not move.
            Assert.Equal(farPositions, far.ConvertAll(orb => orb.transform.position));
            // The 60 s lifetime is checked on Easy only, and the player must still be in the
            // battle at the end.
            if (MainButtons.difficulty == 3f)
            {
                Play.Until(() => far.Exists(orb => orb == null), 65f, true);
                Assert.InRange(TimeManager.time - dropTime, 59.9f, 60.1f);
                Assert.True(far.TrueForAll(orb => orb == null));
                Assert.Equal("Battle1", Engine.Scene);
            }
        }
    }

    [Fact]
    public void Apple_HealsATenthOnTouch_UpToTheMaximum()
    {
        Play.NewGame();
        Movement.TakeDamage(50f);
        Play.Walk(Play.Nearest("apple(Clone)"), 0f);
        // a regeneration tick may fall in the same frame
        Assert.InRange(Movement.health - Play.HealthBefore, 10f, 11f);
        Movement.TakeDamage(Movement.health - 75f);
        Play.Walk(Play.Nearest("apple(Clone)"), 0f);
        Assert.Equal(Movement.maxhealth, Movement.health);
    }

    [Fact]
    public void LevelUp_AtTheThreshold_PlaysASound_OffersThreeDifferentCards_StopsTime()
    {
        Play.NewGame();
        Movement.xpcount = 9f;
        Play.Run("wait 0.1");
        Assert.Null(GameObject.Find("Upgrade1"));
        // Level 1 ends at 10 XP: 9 shows no cards, and 10 does.
        Movement.xpcount = 10f;
        Play.Run("wait 0.1");
        Assert.Equal("2", Play.Shown("LevelDisplay"));
        Assert.Contains(Play.All("soundFXObject(Clone)"), sound => sound.GetComponent<AudioSource>().clip.name == "LevelUP");
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(GameObject.Find("Pause"));
        HashSet<string> cards = new HashSet<string> { Play.Shown("Upgrade1"), Play.Shown("Upgrade2"), Play.Shown("Upgrade3") };
        Assert.Equal(3, cards.Count);
        Assert.DoesNotContain(null, cards);
        string time = Play.Shown("TimeDisplay");
        Play.Run("wait 2");
        // With timeScale 0 the survival timer does not advance.
        Assert.Equal(time, Play.Shown("TimeDisplay"));
    }

    [Fact]
    public void UpgradeCard_ShowsItsTitleAndText_ChoosingAppliesIt_HidesTheCards_TimeRuns()
    {
        Play.NewGame();
        Movement.xpcount = 10f;
        Play.Run("wait 0.1");
        Upgrading card = GameObject.Find("Upgrade2").GetComponent<Upgrading>();
        int category = card.UpgradeCategory;
        int type = card.UpgradeType;
        // Category and type are compared as one number, which holds only while the type is below
        // 10.
        Assert.Equal(Movement.UpgradeCategory2 * 10 + Movement.UpgradeType2, category * 10 + type);
        Assert.Matches("^[^|]+ \\| [^|]+$", Play.Shown("Upgrade2"));
        Play.Run("click Upgrade2 Ugrade");
        Assert.Equal(1, Upgrading.upg[category, type]);
        Assert.Null(GameObject.Find("Upgrade1"));
        Assert.Null(GameObject.Find("Upgrade2"));
        Assert.Null(GameObject.Find("Upgrade3"));
        Assert.NotNull(GameObject.Find("Pause"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void Waves_AfterThirtySecondsToPrepare_ComeEveryThirtySeconds_FifteenMetresAway()
    {
        Play.NewGame();
        Play.Run("wait 2.5");
        Assert.Equal("You have 30 seconds. Prepare!", Play.Shown("wavedisplay"));
        Play.Until(() => Play.All("broccoli(Clone)").Count > 0, 30f);
        // The first wave comes at exactly 30 s and spawns at least 15 m away.
        Assert.Equal(30, TimeManager.ActualTime);
        Assert.True(Play.Distance(Play.All("broccoli(Clone)")[0], Play.Player) >= 15f);
        Play.Step();
        Assert.Equal("Wave 1", Play.Shown("wavedisplay"));
        // Kiting for another 30 s brings wave 2, with more than one broccoli.
        Play.Kite(30f);
        Assert.Equal("Wave 2", Play.Shown("wavedisplay"));
        Assert.True(Play.All("broccoli(Clone)").Count > 1);
    }

    [Fact]
    public void Enemies_ChaseAndFaceThePlayer_AndHitInRangeLessDefence()
    {
        Play.NewGame();
        Play.Upgrade(1, 6);
        Play.Until(() => Play.All("broccoli(Clone)").Count > 0, 30f);
        GameObject broccoli = Play.All("broccoli(Clone)")[0];
        float far = Play.Distance(broccoli, Play.Player);
        Play.Run("wait 0.5");
        // The broccoli closes 3 units in 0.5 s, that is 6 units/s.
        Assert.Equal(far - 3f, Play.Distance(broccoli, Play.Player), 1);
        // A broccoli faces a player on its right through a negative x scale.
        Assert.Equal(Play.Player.transform.position.x > broccoli.transform.position.x, broccoli.transform.localScale.x < 0f);
        float health = Movement.health;
        Play.Until(() => Movement.health < health, 5f);
        // With one defence upgrade, a hit costs 9 hp.
        Assert.Equal(health - 9f, Movement.health);
    }

    [Fact]
    public void Timer_CountsSecondsSurvived_AndDeathGoesBackToTheMainScreen()
    {
        Play.NewGame();
        Play.Run("wait 5");
        Assert.Equal(5, TimeManager.ActualTime);
        Assert.Equal("5", Play.Shown("TimeDisplay"));
        Play.Until(() => Engine.Scene == "Main Screen", 120f);
        Play.Run("wait 0.1");
        Assert.EndsWith("You survived for " + TimeManager.ActualTime + " seconds and 0 waves", Play.Shown("Menu"));
        // Without upgrades the player dies after the first wave arrives at 30 s but within 59 s,
        // with 0 waves cleared.
        Assert.InRange(TimeManager.ActualTime, 31, 59);
    }

    [Fact]
    public void HighScore_KeepsTheBestWavesAcrossGames()
    {
        // no high score yet, as on a fresh install
        PlayerPrefs.SetInt("highscore", 0);
        Play.NewGame();
        Play.Kite(62f);
        Play.Until(() => Engine.Scene == "Main Screen", 120f);
        Play.Run("wait 0.1");
        // EnemyManager.waves runs one ahead of the waves survived.
        int best = EnemyManager.waves - 1;
        Assert.True(best >= 1);
        Assert.StartsWith("High Score: " + best + " wave", Play.Shown("HighScore"));
        Play.Run("click Menu StartGame");
        Play.Until(() => Engine.Scene == "Battle1", 2f);
        // The second game is not kited and ends lower, so the stored best must stay.
        Play.Until(() => Engine.Scene == "Main Screen", 120f);
        Play.Run("wait 0.1");
        Assert.StartsWith("High Score: " + best + " wave", Play.Shown("HighScore"));
        Assert.Equal(best, PlayerPrefs.GetInt("highscore", 0));
    }

    [Fact]
    public void Pause_StopsTimeAndResumes_ShowsFullStats_ClosesToTheMainScreen()
    {
        Play.NewGame();
        Play.Run("wait 1");
        Play.Run("click Pause PauseGame");
        Assert.Equal(0f, Time.timeScale);
        Assert.StartsWith("You survived for 1 seconds", Play.Shown("PauseAura"));
        Assert.NotNull(GameObject.Find("BackgroundBlack"));
        Play.Run("wait 2");
        // The timer stays at 1 while paused.
        Assert.Equal("1", Play.Shown("TimeDisplay"));
        Play.Run("click Pause ToggleInfo");
        Assert.Contains("Dagger Cooldown: 2.5s", Play.Shown("FullStats"));
        Play.Run("click Pause ToggleInfo");
        Assert.Null(Play.Shown("FullStats"));
        Play.Run("click Pause PauseGame");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Play.Shown("PauseAura"));
        Assert.Null(GameObject.Find("BackgroundBlack"));
        Play.Run("wait 1");
        Assert.Equal("2", Play.Shown("TimeDisplay"));
        Play.Run("click Pause PauseGame");
        Play.Run("click Pause CloseGame");
        Play.Step();
        Assert.Equal("Main Screen", Engine.Scene);
        // Closing while paused must still leave timeScale at 1.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void StatsPanel_SlidesOutOnHover_AndBack()
    {
        Play.NewGame();
        GameObject stats = GameObject.Find("Stats");
        float x = stats.transform.position.x;
        Play.Run("hover Stats");
        Play.Run("wait 0.5");
        Assert.InRange(stats.transform.position.x, x + 100f, x + 150f);
        Play.Run("wait 0.5");
        // The panel moves out 100 to 150 units in the first 0.5 s and settles 210 to 215 out after
        // 1 s.
        Assert.InRange(stats.transform.position.x, x + 210f, x + 215f);
        Play.Run("leave Stats");
        Play.Run("wait 1");
        Assert.Equal(x, stats.transform.position.x, 2);
    }

    [Fact]
    public void AttackIcons_AppearAsEachAttackUnlocks_WithUpgradeCounts()
    {
        Play.NewGame();
        Assert.Equal("1", Play.Shown("OrbIcon"));
        Assert.Null(GameObject.Find("DaggerIcon"));
        Assert.Null(GameObject.Find("ShotIcon"));
        Assert.Null(GameObject.Find("LavaRainIcon"));
        Vector3 orb = GameObject.Find("OrbIcon").transform.position;
        Play.Upgrade(5, 1);
        Assert.Equal("1", Play.Shown("LavaRainIcon"));
        // Icons sit 1920 / 19.7, about 97.46 units, apart in unlock order, so LavaRain takes the
        // slot after the orb and the dagger the one after that.
        Assert.Equal(orb.x + 1920 / 19.7f, GameObject.Find("LavaRainIcon").transform.position.x, 2);
        Play.Upgrade(3, 1);
        Play.Upgrade(3, 2);
        Assert.Equal("2", Play.Shown("DaggerIcon"));
        Assert.Equal(orb.x + 2 * 1920 / 19.7f, GameObject.Find("DaggerIcon").transform.position.x, 2);
        Play.Upgrade(2, 1);
        Assert.Equal("2", Play.Shown("OrbIcon"));
        // An icon shows its attack's upgrade count; the power shot is still locked.
        Assert.Null(GameObject.Find("ShotIcon"));
    }

    [Fact]
    public void SoundEffects_ASoundObjectPerEffect_GoneAfterTheClipsLength()
    {
        Play.NewGame();
        Play.Run("click Pause PauseGame");
        Play.Run("click Pause PauseGame");
        List<GameObject> sounds = Play.All("soundFXObject(Clone)").FindAll(sound => sound.GetComponent<AudioSource>().clip.name == "Unpause" || sound.GetComponent<AudioSource>().clip.name == "Select");
        Assert.Equal(2, sounds.Count);
        Play.Run("wait 0.45");
        Assert.True(sounds.TrueForAll(sound => sound != null));
        Play.Run("wait 0.1");
        // Both clips end between 0.45 and 0.55 s, and each sound object is gone with its clip.
        Assert.True(sounds.TrueForAll(sound => sound == null));
    }

    [Fact]
    public void Discord_StatusIsPlayingSingleplayer()
    {
        Play.NewGame();
        Play.Step();
        DiscordController controller = GameObject.Find("DiscordController").GetComponent<DiscordController>();
        Assert.Equal("Playing Singleplayer", controller.discord.GetActivityManager().current.State);
        Assert.Contains("Discord status set!", Play.Log.ToString());
    }
}
