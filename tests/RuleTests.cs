// The rules that the jobs rest on: upgrade offers, levels, damage, each upgrade category, enemy
// growth and the survived text.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test begins with Play.NewGame, which puts back the statics that Play.Start resets and runs
/// to Battle1's first frame; tests then write statics directly to reach a case without playing up
/// to it.
/// </summary>
public class RuleTests
{
    [Fact]
    public void Shuffle_OffersAnUnlockFirst_NeverTwice_AndNothingPastItsCap()
    {
        Play.NewGame();
        for (int i = 0; i < 300; i++)
        {
            // Shuffle(1) fills UpgradeCategory1 and UpgradeType1; categories 3 and up may only be
            // offered as type 1, their unlock, while nothing of theirs has been taken.
            Movement.Shuffle(1);
            Assert.True(Movement.UpgradeCategory1 < 3 || Movement.UpgradeType1 == 1);
        }
        // Each row is category, type and the count the test treats as that upgrade's cap; unlocks
        // get 1, and every pair except Max Health, Speed and Health Regen is listed.
        int[,] caps = { { 1, 4, 14 }, { 1, 5, 12 }, { 1, 6, 8 }, { 1, 7, 6 }, { 2, 1, 5 }, { 2, 2, 4 }, { 2, 3, 3 }, { 2, 4, 2 },
            { 3, 1, 1 }, { 3, 2, 4 }, { 3, 3, 2 }, { 3, 4, 4 }, { 3, 5, 4 }, { 4, 1, 1 }, { 4, 2, 4 }, { 4, 3, 4 }, { 4, 4, 3 }, { 4, 5, 3 },
            { 5, 1, 1 }, { 5, 2, 4 }, { 5, 3, 6 }, { 5, 4, 4 } };
        for (int i = 0; i < caps.GetLength(0); i++)
        {
            // upg is indexed by category, then type, so this marks each listed upgrade as taken
            // that many times.
            Upgrading.upg[caps[i, 0], caps[i, 1]] = caps[i, 2];
        }
        for (int i = 0; i < 300; i++)
        {
            Movement.Shuffle(2);
            // With every listed pair at its cap, the second card can only offer one of the three
            // unlisted player upgrades.
            Assert.Equal(1, Movement.UpgradeCategory2);
            Assert.InRange(Movement.UpgradeType2, 1, 3);
        }
    }

    [Fact]
    public void LevelThreshold_GrowsATenthEachLevel()
    {
        Play.NewGame();
        List<string> thresholds = new List<string>();
        for (int i = 0; i < 11; i++)
        {
            // Upgrade(1, 2) sets XP to the current threshold and forces the card to Speed, so each
            // pass gains exactly one level whatever Shuffle would have offered.
            Play.Upgrade(1, 2);
            thresholds.Add(Play.Shown("XpDisplay"));
        }
        // The list matches adding a tenth and dropping the fraction each level from 10: 16 × 1.1 =
        // 17.6 gives 17, and 20 × 1.1 = 22.
        Assert.Equal(new[] { "11", "12", "13", "14", "15", "16", "17", "18", "19", "20", "22" }, thresholds.ConvertAll(xp => xp.Substring(xp.IndexOf('/') + 1)));
        // Eleven level-ups from level 1 leave level 12.
        Assert.Equal("12", Play.Shown("LevelDisplay"));
    }

    [Fact]
    public void Crit_MultipliesByItsChance_AndDamageTakenIsLessDefence()
    {
        Play.NewGame();
        Movement.critchance = 0f;
        for (int i = 0; i < 100; i++)
        {
            // With no chance, crit must give the plain factor 1 on each of the 100 calls.
            Assert.Equal(1f, Movement.crit());
        }
        // One Crit Hit Damage card brings the multiplier to 2.1; at chance 100 crit returns that
        // multiplier.
        Play.Upgrade(1, 5);
        Movement.critchance = 100f;
        Assert.Equal(2.1f, Movement.crit(), 3);
        Play.Upgrade(1, 6);
        Play.Upgrade(1, 6);
        Play.Upgrade(1, 6);
        Assert.Equal(4f, Movement.defence);
        float health = Movement.health;
        Movement.TakeDamage(10f);
        // Health is read after the three Defense cards, so 10 damage less defence 4 must take
        // exactly 6.
        Assert.Equal(health - 6f, Movement.health);
    }

    [Fact]
    public void PlayerUpgrades_ChangeWhatTheyName()
    {
        Play.NewGame();
        // Cards are taken one after another in the same run; each expected value is the stat after
        // its own card only.
        Assert.StartsWith("Max Health", Play.Upgrade(1, 1));
        Assert.Equal(110f, Movement.maxhealth);
        Assert.StartsWith("Speed", Play.Upgrade(1, 2));
        Assert.Equal(9.2f, Movement.speed, 3);
        Assert.StartsWith("Health Regen", Play.Upgrade(1, 3));
        Assert.Equal(1.1f, Movement.regen, 3);
        Assert.StartsWith("Crit Hit Rate", Play.Upgrade(1, 4));
        Assert.Equal(2f, Movement.critchance);
        Assert.StartsWith("Crit Hit Damage", Play.Upgrade(1, 5));
        Assert.Equal(2.1f, Movement.critmultiplier, 3);
        Assert.StartsWith("Defense", Play.Upgrade(1, 6));
        Assert.Equal(1f, Movement.defence);
        Assert.StartsWith("Magnetism", Play.Upgrade(1, 7));
        Assert.Equal(1.75f, Movement.xprange);
        // The Magnetism card raises both the player's pickup range and the orbs' flying speed.
        Assert.Equal(10.5f, XpAI.xpspeed);
    }

    [Fact]
    public void OrbUpgrades_ChangeWhatTheyName()
    {
        Play.NewGame();
        Assert.StartsWith("Orb Damage", Play.Upgrade(2, 1));
        Assert.Equal(12f, AttackController.OrbitDamage);
        Assert.StartsWith("Orb Speed", Play.Upgrade(2, 2));
        Assert.Equal(5.3f, AttackController.OrbitSpeed, 3);
        Assert.StartsWith("Orb Scale", Play.Upgrade(2, 3));
        Assert.Equal(1.75f, GameObject.Find("BaseAttack1").transform.localScale.x);
        // Scaling the orb also moves it out: it orbits about 1.86 from the player, checked to two
        // decimals.
        Assert.Equal(1.86f, Play.Distance(GameObject.Find("BaseAttack1"), Play.Player), 2);
        Assert.StartsWith("Number of Orbs", Play.Upgrade(2, 4));
        // The second orb is only looked for after a second, and it must already carry the earlier
        // scale upgrade.
        Play.Run("wait 1");
        Assert.Equal(1.75f, GameObject.Find("BaseAttack2").transform.localScale.y);
    }

    [Fact]
    public void DaggerUpgrades_ChangeWhatTheyName()
    {
        Play.NewGame();
        Assert.StartsWith("UNLOCK DAGGERS", Play.Upgrade(3, 1));
        Assert.Equal(1, AttackController.DaggerLevel);
        Assert.StartsWith("Dagger Damage", Play.Upgrade(3, 2));
        Assert.Equal(4f, AttackController.DaggerDamage);
        Assert.StartsWith("Dagger Pulses", Play.Upgrade(3, 3));
        Assert.Equal(4f, AttackController.DaggerAmount);
        // The Dagger Pulses card also raises the daggers' speed.
        Assert.Equal(19f, AttackController.DaggerSpeed);
        Assert.StartsWith("Dagger Cooldown", Play.Upgrade(3, 4));
        Assert.Equal(2.2f, AttackController.DaggerCooldown, 3);
        Assert.StartsWith("Number of Directions", Play.Upgrade(3, 5));
        // DaggerDirection is polled for up to 4 s because the second direction does not show on
        // the card's frame.
        Play.Until(() => AttackController.DaggerDirection == 2f, 4f);
    }

    [Fact]
    public void ShotUpgrades_ChangeWhatTheyName()
    {
        Play.NewGame();
        Assert.StartsWith("UNLOCK POWERSHOT", Play.Upgrade(4, 1));
        Assert.Equal(1, AttackController.ShotLevel);
        Assert.StartsWith("Shot Size", Play.Upgrade(4, 2));
        Assert.Equal(2f, Play.Player.GetComponent<Movement>().Shot.transform.localScale.x);
        Assert.StartsWith("Shot Damage", Play.Upgrade(4, 3));
        Assert.Equal(31f, AttackController.ShotDamage);
        Assert.StartsWith("Shot Cooldown", Play.Upgrade(4, 4));
        Assert.Equal(7f, AttackController.ShotCooldown);
        Assert.StartsWith("Shot Amount", Play.Upgrade(4, 5));
        Assert.Equal(2f, AttackController.ShotAmount);
    }

    [Fact]
    public void RainUpgrades_ChangeWhatTheyName()
    {
        Play.NewGame();
        Assert.StartsWith("UNLOCK LAVA RAIN", Play.Upgrade(5, 1));
        Assert.Equal(1, AttackController.RainLevel);
        Assert.StartsWith("Rain Damage", Play.Upgrade(5, 2));
        Assert.Equal(0.75f, AttackController.RainDamage);
        Assert.StartsWith("Rain Intensity", Play.Upgrade(5, 3));
        Assert.Equal(5f, AttackController.RainPower);
        Assert.Equal(16.2f, AttackController.RainSpeed, 3);
        Assert.StartsWith("Rain Size", Play.Upgrade(5, 4));
        Assert.Equal(2f, Play.Player.GetComponent<Movement>().rain.transform.localScale.x);
    }

    [Fact]
    public void Enemies_GrowFasterStrongerAndReachFurtherWithWaves()
    {
        Play.NewGame();
        Play.Until(() => Play.All("broccoli(Clone)").Count > 0, 30f);
        MeleeFollow enemy = Play.All("broccoli(Clone)")[0].GetComponent<MeleeFollow>();
        // Each row is waves, then the speed, attack speed, damage and range expected of the same
        // broccoli once one frame has run at that wave.
        foreach (float[] grown in new[] { new[] { 1f, 6f, 1f, 10f, 1.5f }, new[] { 20f, 8f, 1f, 20f, 1.58f }, new[] { 100f, 16f, 0.5f, 60f, 1.9f } })
        {
            EnemyManager.waves = (int)grown[0];
            // One frame lets the enemy take up the new wave count before its stats are read.
            Play.Step();
            Assert.Equal(grown[1], enemy.speed);
            Assert.Equal(grown[2], enemy.atkspeed);
            Assert.Equal(grown[3], enemy.dmg);
            Assert.Equal(grown[4], enemy.range, 4);
        }
    }

    [Fact]
    public void SurvivedText_SaysWaveForOneAndWavesOtherwise()
    {
        Play.NewGame();
        // Pausing shows PauseAura; the text counts one wave fewer than EnemyManager.waves, so 2
        // reads "1 wave" and 3 reads "2 waves".
        Play.Run("click Pause PauseGame");
        EnemyManager.waves = 2;
        // A frame is run after each change so the text is rebuilt from the new count.
        Play.Step();
        Assert.EndsWith("seconds and 1 wave", Play.Shown("PauseAura"));
        EnemyManager.waves = 3;
        Play.Step();
        Assert.EndsWith("seconds and 2 waves", Play.Shown("PauseAura"));
    }
}
