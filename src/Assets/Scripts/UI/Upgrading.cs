/*
 * Drives one of the three upgrade cards shown on level-up and applies the upgrade when it is
 * picked. Each frame, Update reads the card's tag to copy a category and type from the matching
 * Movement slot, and ShowText writes the title and description for that pair. Ugrade sends the
 * pair to one of five appliers that change static stats on Movement, AttackController and XpAI,
 * and counts the pick in upg. It then hides all three cards and the backdrop, shows the pause
 * button, sets Time.timeScale back to 1 and clears Movement.IsUpgrading.
 */
using UnityEngine;
using TMPro;

public class Upgrading : MonoBehaviour
{
    public GameObject BaseAttack1; public GameObject BaseAttack2; public GameObject BaseAttack3;
    public GameObject Upgrade;
    public GameObject shot; public GameObject rain;
    public GameObject Upgrade1; public GameObject Upgrade2; public GameObject Upgrade3;
    public TMP_Text UpTitle; public TMP_Text UpDesc;
    public GameObject BackgroundBlack; //the background behind, so the player cant click anytyhing else
    public GameObject pause; //the button to pause
    /// <summary>
    /// Indexed [category, type], each cell counts how many times that upgrade was taken. Because it
    /// is static, all three cards share it.
    /// </summary>
    public static int[,] upg = new int[105, 105]; //main upgrade array
    /// <summary>
    /// Category 1 is player stats, 2 the orb, 3 daggers, 4 PowerShot and 5 Lava Rain; the type
    /// picks the stat within the category.
    /// </summary>
    public int UpgradeCategory; public int UpgradeType;
    /// <summary>
    /// Resets every count in upg to 0, covering the full 105 by 105 range.
    /// </summary>
    public static void MakeArrayZero()
    {
        for (int i = 0; i < 105; i++)
        {
            for (int j = 0; j < 105; j++)
            {
                upg[i, j] = 0;
            }
        }
    }
    /// <summary>
    /// Runs every frame, so the card follows whatever Movement currently offers in its slot. A card
    /// with none of the three tags keeps its previous category and type.
    /// </summary>
    public void Update()
    {
        // The tag decides which of Movement's three offered slots this card mirrors: Upgrade1
        // reads UpgradeCategory1 and UpgradeType1, and so on for the other two.
        if (this.gameObject.tag == "Upgrade1")
        {
            UpgradeCategory = Movement.UpgradeCategory1; UpgradeType = Movement.UpgradeType1;
        }
        else if (this.gameObject.tag == "Upgrade2")
        {
            UpgradeCategory = Movement.UpgradeCategory2; UpgradeType = Movement.UpgradeType2;
        }
        else if (this.gameObject.tag == "Upgrade3")
        {
            UpgradeCategory = Movement.UpgradeCategory3; UpgradeType = Movement.UpgradeType3;
        }
        ShowText();
    }
    /// <summary>
    /// Only a matching pair gets new text. An unknown category or type leaves the previous title
    /// and description in place.
    /// </summary>
    public void ShowText()
    {
        Debug.Log(UpgradeCategory.ToString());
        if (UpgradeCategory == 1)
        {
        if (UpgradeType == 1)
        {
            UpTitle.SetText("Max Health"); UpDesc.SetText("Increases your health by 10%");
        }
        else if (UpgradeType == 2)
        {
            UpTitle.SetText("Speed"); UpDesc.SetText("Increases your speed by 0.2 m/s");
        }
        else if (UpgradeType == 3)
        {
            UpTitle.SetText("Health Regen"); UpDesc.SetText("Increases your health regeneration by 10%");
        }
        else if (UpgradeType == 4)
        {
            UpTitle.SetText("Crit Hit Rate"); UpDesc.SetText("Increases your critical hit chance by 1%");
        }
        else if (UpgradeType == 5)
        {
            UpTitle.SetText("Crit Hit Damage"); UpDesc.SetText("Increases your critical hit damage multiplier by 0.1x");

        }
        else if (UpgradeType == 6)
        {
            UpTitle.SetText("Defense"); UpDesc.SetText("Increases your defense by 1");

        }
        else if (UpgradeType == 7)
        {
            UpTitle.SetText("Magnetism"); UpDesc.SetText("Increases your Magnetism by 0.25 m");
        }
        }
        if (UpgradeCategory == 2)
        {
        if (UpgradeType == 1)
        {
            UpTitle.SetText("Orb Damage"); UpDesc.SetText("Your orb's damage is increased by 2");

        }
        else if (UpgradeType == 2)
        {
            UpTitle.SetText("Orb Speed"); UpDesc.SetText("Your orb's speed is increased by 0.8 m/s");
        }
        else if (UpgradeType == 3)
        {
            UpTitle.SetText("Orb Scale"); UpDesc.SetText("Your orb's scale is increased by 0.75 on both axis");
        }
        else if(UpgradeType == 4)
        {
            UpTitle.SetText("Number of Orbs"); UpDesc.SetText("You now have one more orb");

        }
        }
        if (UpgradeCategory == 3)
        {
            if (UpgradeType == 1)
            {
                UpTitle.SetText("UNLOCK DAGGERS"); UpDesc.SetText("New attack: Daggers");
            }
            else if (UpgradeType == 2)
            {
                UpTitle.SetText("Dagger Damage"); UpDesc.SetText("Increases each dagger's damage by 1");
            }
            else if (UpgradeType == 3)
            {
                UpTitle.SetText("Dagger Pulses"); UpDesc.SetText("Increases the number of daggers per pulse by 1");
            }
            else if (UpgradeType == 4)
            {
                UpTitle.SetText("Dagger Cooldown"); UpDesc.SetText("Daggers fire 0.3 seconds faster");
            }
            else if (UpgradeType == 5)
            {
                UpTitle.SetText("Number of Directions"); UpDesc.SetText("Adds more Dagger Waves in different directions");
            }
        }
        if (UpgradeCategory == 4)
        {
            if (UpgradeType == 1)
            {
                UpTitle.SetText("UNLOCK POWERSHOT"); UpDesc.SetText("New attack: PowerShot");
            }
            else if (UpgradeType == 2)
            {
                UpTitle.SetText("Shot Size"); UpDesc.SetText("Increases shot's size by 1 on both axis");
            }
            else if (UpgradeType == 3)
            {
                UpTitle.SetText("Shot Damage"); UpDesc.SetText("Increases the shot's damage by 3");
            }
            else if (UpgradeType == 4)
            {
                UpTitle.SetText("Shot Cooldown"); UpDesc.SetText("The PowerShot fires 1 seconds faster");
            }
            else if (UpgradeType == 5)
            {
                UpTitle.SetText("Shot Amount"); UpDesc.SetText("The PowerShot fires one more time in a random direction");
            }
        }
        if (UpgradeCategory == 5)
        {
            if (UpgradeType == 1)
            {
                UpTitle.SetText("UNLOCK LAVA RAIN"); UpDesc.SetText("New attack: Lava Rain");
            }
            else if (UpgradeType == 2)
            {
                UpTitle.SetText("Rain Damage"); UpDesc.SetText("Increases the damage of each drop by 0.25");
            }
            else if (UpgradeType == 3)
            {
                UpTitle.SetText("Rain Intensity"); UpDesc.SetText("Increases the rain's intensity by 10 drops/second");
            }
            else if (UpgradeType == 4)
            {
                UpTitle.SetText("Rain Size"); UpDesc.SetText("Increases size of each drop by 1 on both axis");
            }
        }
    }
    public void Ugrade() //basically upgrading terminated, you choosed an update and the screen will disappear
    {
        // Only categories 1 to 5 reach an applier; any other value goes straight to counting and
        // closing.
        if (UpgradeCategory == 1)
        {
            UpgradeMain();
        }
        else if (UpgradeCategory == 2)
        {
            UpgradeBaseAttack();
        }
        else if (UpgradeCategory == 3)
        {
            UpgradeDaggers();
        }
        else if (UpgradeCategory == 4)
        {
            UpgradeShot();
        }
        else if (UpgradeCategory == 5)
        {
            UpgradeRain();
        }
        // The count rises even for picks whose applier changes nothing here, such as orb type 4 or
        // dagger type 5, so upg still records them.
        upg[UpgradeCategory, UpgradeType] += 1;//the array shows the player level per attack type
        Upgrade1.SetActive(false);
        Upgrade2.SetActive(false);
        Upgrade3.SetActive(false);
        BackgroundBlack.SetActive(false);
        pause.SetActive(true);
        // Restoring timeScale to 1 resumes normal time. Hiding all three cards, not just this one,
        // closes the whole choice.
        Time.timeScale = 1;
        Movement.IsUpgrading = false;
    }


    public void UpgradeMain() //main upgrades are for player, obviously
    {
        if (UpgradeType == 1)//health
        {
            // Adds a tenth of current max health, rounded to a whole number: 100 becomes 110, and
            // 110 becomes 121.
            Movement.maxhealth += Mathf.Round(Movement.maxhealth / 10);
        }
        else if (UpgradeType == 2)//speed
        {
            Movement.speed += 0.2f;
        }
        else if (UpgradeType == 3)//health regen
        {
            // Adds a tenth of current regen, rounded to two decimals through decimal: 1.5 becomes
            // 1.65.
            Movement.regen += (float)decimal.Round((decimal)Movement.regen / 10, 2);
        }
        else if (UpgradeType == 4)//crit chance
        {
            Movement.critchance += 1;
        }
        else if (UpgradeType == 5)//crit multiplier
        {
            Movement.critmultiplier += 0.1f;
        }
        else if (UpgradeType == 6)//defence
        {
            // Growth scales with current defence: 0 becomes 1, 2 becomes 4, and 4 becomes 7.
            Movement.defence += 1 + (int)(Movement.defence / 2);
        }
        else if (UpgradeType == 7)//pickup radius + xp speed
        {
            Movement.xprange += 0.25f;
            XpAI.xpspeed += 0.5f;

        }

    }

    public void UpgradeBaseAttack()//base attack orb upgrade
    {
        if (UpgradeType == 1)//damage
        {
            // Orb damage rises by 2 and orb speed by 0.8 per pick, written straight to
            // AttackController's static fields.
            AttackController.OrbitDamage += 2;
        }
        else if (UpgradeType == 2)//speed
        {
            AttackController.OrbitSpeed += 0.8f;
        }
        else if (UpgradeType == 3)//scale | range
        {
            // The new scale is built from BaseAttack1's current scale and copied to all three
            // orbs, so they stay the same size. Each pick adds 0.75 to x and y and moves the orbit
            // out by 0.06.
            Vector3 vector = BaseAttack1.transform.localScale;
            vector.x += 0.75f;
            vector.y += 0.75f;
            AttackController.OrbitDistance += 0.06f;
            BaseAttack1.transform.localScale = vector;//the orb doesnt actually have 3 states, its 1 prefab that can be 1, 2 or 3 orbs on screen, need to have it so that changing the scale changes it on screen as well
            BaseAttack2.transform.localScale = vector;
            BaseAttack3.transform.localScale = vector;        
        }
        else if (UpgradeType == 4)//amount in AttackController
        { }
    }

    public void UpgradeDaggers()
    {
        if (UpgradeType == 1)//unlock, done
        {
            // The unlock pick (type 1) of categories 3, 4 and 5 raises DaggerLevel, ShotLevel or
            // RainLevel by one.
            AttackController.DaggerLevel += 1;
        }
        else if (UpgradeType == 2)//damage, prefab
        {
            AttackController.DaggerDamage += 1;
        }
        else if (UpgradeType == 3)//amount in prefab, also increases speed cus less delay between daggers
        {
            AttackController.DaggerAmount += 1;
            AttackController.DaggerSpeed += 3;
        }
        else if (UpgradeType == 4)//speed, time in prefab
        {
            AttackController.DaggerCooldown -= 0.3f;

        }
        else if (UpgradeType == 5)//spawn amount in AttackController script
        {

        }

    }
    public void UpgradeShot()
    {
        if (UpgradeType == 1)//unlock, done
        {
            AttackController.ShotLevel += 1;
        }
        else if (UpgradeType == 2)//scale, prefab collider and shot scale
        {
            // Grows the object that shot refers to by 1 on x and y per pick, leaving z as it is.
            Vector3 vector = shot.transform.localScale;
            vector.x += 1;
            vector.y += 1;
            shot.transform.localScale = vector;
        }
        else if (UpgradeType == 3)//damage, prefab
        {
            AttackController.ShotDamage += 3;
        }
        else if (UpgradeType == 4)//speed, AttackController
        {
            AttackController.ShotCooldown -= 1;
        }
        else if (UpgradeType == 5)//shoot amount, AttackController
        {
            AttackController.ShotAmount += 1;
        }

    }
    public void UpgradeRain()
    {
        if (UpgradeType == 1)//unlock, done
        {
            AttackController.RainLevel += 1;
        }
        else if (UpgradeType == 2)//damage, prefab
        {
            AttackController.RainDamage += 0.25f;
        }
        else if (UpgradeType == 3)//intensity, prefab, speed cus less time between drops
        {
            AttackController.RainPower += 1;
            AttackController.RainSpeed += 1.2f;
        }
        else if (UpgradeType == 4)//scale, rain prefab and the exact rain object
        {
            // Grows the object that rain refers to by 1 on x and y per pick, leaving z as it is.
            Vector3 vector = rain.transform.localScale;
            vector.x += 1;
            vector.y += 1;
            rain.transform.localScale = vector;
        }
    }


}
