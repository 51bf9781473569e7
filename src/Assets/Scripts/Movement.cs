/*
 * Controls the player and its HUD. Each frame Update moves the player and camera from input,
 * scales the health and XP bars, and rewrites the stat text. It also checks for a level-up and
 * returns to the main screen at zero health. The stats are static so other scripts can read and
 * change them, and static helpers apply damage, roll crits, flash a hit and drop XP. A level-up
 * pauses time and shows three distinct upgrade choices rolled by Shuffle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;


public class Movement : MonoBehaviour
{   
    public static GameObject xp2;
    public GameObject xp;
    
    public GameObject Camera;
    public GameObject BaseAttack;
    public GameObject Shot;
    public GameObject rain;
    public GameObject XpFill;
    public GameObject HpBarfill;
    public GameObject pause;

    public GameObject XpUnFill;
    public GameObject HpBarUnfill;


    public GameObject BackgroundBlack;
    public GameObject Upgrade1;
    public GameObject Upgrade2;
    public GameObject Upgrade3;

    public TMP_Text FullDisplay;
    public TMP_Text StatDisplay;
    public TMP_Text XpDisplay;
    public TMP_Text LevelDisplay;
    public TMP_Text FPSDisplay;
    public TMP_Text HpDisplay;



    
    //-------------------------------------- CHARACTER STATS -------------------------------------------

    public static float speed = 9f;
    /// <summary>
    /// Static initializers run once, when the class is first used, so difficulty is read at that
    /// moment; each difficulty step adds 20 to health and maxhealth and 0.1 to regen.
    /// </summary>
    public static float health = 60f + MainButtons.difficulty*20;
    public static float maxhealth = 60f+ MainButtons.difficulty*20f;
    public static float critmultiplier = 2f;
    /// <summary>
    /// Percent chance per hit: crit() rolls 1 to 100 and crits when the roll is at most this value,
    /// so 1 means 1%.
    /// </summary>
    public static float critchance = 1f;
    public static float regen = 0.8f + MainButtons.difficulty/10f;
    public static float defence = 0f;
    public static float xprange = 1.5f;
    public static float xpcount = 0;
    public static int LevelCounter = 1;

    public static int UpgradeCategory1 = 0;
    public static int UpgradeCategory2 = 0;
    public static int UpgradeCategory3 = 0;

    public static int UpgradeType1 = 0;
    public static int UpgradeType2 = 0;
    public static int UpgradeType3 = 0;

    /// <summary>
    /// Set when a level-up starts; while it is true, UpdateXp does not start another level-up.
    /// </summary>
    public static bool IsUpgrading = false;
    /// <summary>
    /// Health added per regen tick; RegenHealth raises it so that ticks do not get shorter than
    /// 0.02 s.
    /// </summary>
    public int regenmultiplier = 1;
    
    //------------------------------------------------------------------------------------------------
    int LevelThreshold = 10;

    Vector3 XPPos;
    Vector3 HPPos;

    Vector3 HPScale;
    Vector3 XPScale;


    
    public AudioClip LevelUP;
    
    
    //------------------------------------------------------------------------------------------------
   
    float count;
    void Start()
    {
        // In low quality these HUD parts are destroyed; Unity's == null then reports the destroyed
        // text components as null, which the checks in StatsDisplay rely on.
        if (MainButtons.LowQuality) {
            Destroy(HpDisplay);
            Destroy(XpUnFill);
            Destroy(HpBarUnfill);
            Destroy(XpDisplay);
        }

        XPPos = XpFill.transform.position;
        HPPos = HpBarfill.transform.position;

        // The full-size scales are cached so DisplayBars can set each fill as a fraction of them.
        HPScale = HpBarfill.transform.localScale;
        XPScale = XpFill.transform.localScale;

        StartCoroutine(StartShuffle());
        StartCoroutine(FPS());

        // Copied to a static field so that the static SpawnXP can instantiate the prefab.
        xp2 = xp;

        
        //------------------------------------------------------------------------------------------------
        StartCoroutine(RegenHealth());
        

        
        
        
        // Integer Random.Range excludes the upper bound, so the spawn x is −30 to 29 and y is −12
        // to 11.
        int randomX = UnityEngine.Random.Range(-30, 30);
        int randomY = UnityEngine.Random.Range(-12, 12);
        Vector3 position = new Vector3(randomX, randomY, 0);
        gameObject.transform.position = position;

        // Marks the spawn cell and its four neighbours with 1 in NdMapGenerator.Decorations,
        // converting world coordinates to indices by adding Dec_Eq.
        NdMapGenerator.Decorations[randomX + NdMapGenerator.Dec_Eq , randomY + NdMapGenerator.Dec_Eq] = 1;
        NdMapGenerator.Decorations[randomX + NdMapGenerator.Dec_Eq + 1, randomY + NdMapGenerator.Dec_Eq] = 1;
        NdMapGenerator.Decorations[randomX + NdMapGenerator.Dec_Eq - 1, randomY + NdMapGenerator.Dec_Eq] = 1;
        NdMapGenerator.Decorations[randomX + NdMapGenerator.Dec_Eq, randomY + NdMapGenerator.Dec_Eq - 1] = 1;
        NdMapGenerator.Decorations[randomX + NdMapGenerator.Dec_Eq, randomY + NdMapGenerator.Dec_Eq + 1] = 1;

        Rigidbody rb = GetComponent<Rigidbody>();
        if(rb != null) {
            rb.solverIterations = 10;
            rb.solverVelocityIterations = 10;

            rb.collisionDetectionMode  = CollisionDetectionMode.Continuous;
            rb.interpolation = RigidbodyInterpolation.Interpolate;
        }


        Collider collider = GetComponent<Collider>();
        if (collider != null) 
        {
            PhysicMaterial material = new PhysicMaterial();
            material.dynamicFriction = 0.6f;
            material.staticFriction = 0.6f;
            material.bounciness = 0.2f;

            collider.material = material;
        }
    }

    
    void Update()
    {   
        CharacterMove();
        DisplayBars();
        StatsDisplay();

        // Started every frame, but UpdateXp does nothing unless enough XP is held and no upgrade
        // is already in progress.
        StartCoroutine(UpdateXp());

        if(health <= 0) {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Main Screen");
        }
    }

    /// <summary>
    /// Rolls one upgrade for choice slot type (1 to 3): first a category from 1 to 5, then an
    /// upgrade within it. The first upgrade of categories 3 to 5 is forced until upg[c,1] is set.
    /// The roll repeats until the chosen upgrade's count in Upgrading.upg is under its limit;
    /// upgrades 1 to 3 of category 1 have no limit. The result goes to that slot's UpgradeCategory
    /// and UpgradeType fields.
    /// </summary>
    public static void Shuffle(int type) {

        int Category;
        int Upgrade = 0;

        int rndmMAX = 6;

        while(true) 
        {
            Category = UnityEngine.Random.Range(1, rndmMAX);

                if(Category == 1) {
                    Upgrade = UnityEngine.Random.Range(1, 8);
                }
                else if(Category == 2) {
                    Upgrade = UnityEngine.Random.Range(1, 5);
                }
                else if(Category == 3) {
                    if (Upgrading.upg[3,1] == 0) {Upgrade = 1;}
                    else {Upgrade = UnityEngine.Random.Range(2, 6);}
                }
                else if(Category == 4) {
                    if (Upgrading.upg[4,1] == 0) {Upgrade = 1;}
                    else {Upgrade = UnityEngine.Random.Range(2, 6);}
                }
                else if(Category == 5) {
                    if (Upgrading.upg[5,1] == 0) {Upgrade = 1;}
                    else {Upgrade = UnityEngine.Random.Range(2, 5);}
                }



                if(Category == 1) {
                if(Upgrade < 4) {break;}
                if(Upgrade == 4) {if(Upgrading.upg[1,4] < 14) {break;}}
                if(Upgrade == 5) {if(Upgrading.upg[1,5] < 12) {break;}}
                if(Upgrade == 6) {if(Upgrading.upg[1,6] < 8) {break;}}
                if(Upgrade == 7) {if(Upgrading.upg[1,7] < 6) {break;}}
                }
                else if(Category == 2) {
                if(Upgrade == 1) {if(Upgrading.upg[2,1] < 5) {break;}}
                if(Upgrade == 2) {if(Upgrading.upg[2,2] < 4) {break;}}
                if(Upgrade == 3) {if(Upgrading.upg[2,3] < 3) {break;}}
                if(Upgrade == 4) {if(Upgrading.upg[2,4] < 2) {break;}}
                }
                else if(Category == 3) {
                if(Upgrade == 1) {if(Upgrading.upg[3,1] < 1) {break;}}
                if(Upgrade == 2) {if(Upgrading.upg[3,2] < 4) {break;}}
                if(Upgrade == 3) {if(Upgrading.upg[3,3] < 2) {break;}}
                if(Upgrade == 4) {if(Upgrading.upg[3,4] < 4) {break;}}
                if(Upgrade == 5) {if(Upgrading.upg[3,5] < 4) {break;}}
                }
                else if(Category == 4) {
                if(Upgrade == 1) {if(Upgrading.upg[4,1] < 1) {break;}}
                if(Upgrade == 2) {if(Upgrading.upg[4,2] < 4) {break;}}
                if(Upgrade == 3) {if(Upgrading.upg[4,3] < 4) {break;}}
                if(Upgrade == 4) {if(Upgrading.upg[4,4] < 3) {break;}}
                if(Upgrade == 5) {if(Upgrading.upg[4,5] < 3) {break;}}
                }
                else if(Category == 5) {
                if(Upgrade == 1) {if(Upgrading.upg[5,1] < 1) {break;}}
                if(Upgrade == 2) {if(Upgrading.upg[5,2] < 4) {break;}}
                if(Upgrade == 3) {if(Upgrading.upg[5,3] < 6) {break;}}
                if(Upgrade == 4) {if(Upgrading.upg[5,4] < 4) {break;}}
                }
        }
            

            if(type == 1) {
            UpgradeCategory1 = Category;
            UpgradeType1 = Upgrade;
            }
            else if (type == 2) {
                UpgradeCategory2 = Category;
            UpgradeType2 = Upgrade;
            }
            else if(type == 3) {
                UpgradeCategory3 = Category;
            UpgradeType3 = Upgrade;
        }
    }


    /// <summary>
    /// Rerolls all three slots until no two share both category and type. All the work happens
    /// before the only yield, so the choices are ready as soon as StartCoroutine returns.
    /// </summary>
    static IEnumerator StartShuffle() {
        
        Shuffle(1);
        Shuffle(2);
        Shuffle(3);

        while (UpgradeCategory1 == UpgradeCategory2 && UpgradeType1 == UpgradeType2 ||
            UpgradeCategory2 == UpgradeCategory3 && UpgradeType2 == UpgradeType3 || 
            UpgradeCategory3 == UpgradeCategory1 && UpgradeType3 == UpgradeType1 ) {

                Shuffle(1);
                Shuffle(2);
                Shuffle(3);
            }


        yield return new WaitForSeconds(0.001f);
    }

    public IEnumerator UpdateXp() {
        if(xpcount >= LevelThreshold && !IsUpgrading) 
        {
        IsUpgrading = true;
        // Subtracting the threshold keeps any surplus XP for the next level.
        xpcount -= LevelThreshold;
        // Integer growth of about (10 − LevelThreshold/51) percent, truncated: 10 becomes 11 and
        // 100 becomes 109. Once the threshold reaches 510 the factor is 0, and the threshold stops
        // growing.
        LevelThreshold += LevelThreshold * (10 - LevelThreshold / 51) / 100;
        LevelCounter+=1;

        SoundFXManager.instance.PlaySoundFXClip(LevelUP,transform,0.5f);
        
        StartCoroutine(StartShuffle());
        
        // The wait comes before timeScale is set to 0, because WaitForSeconds counts scaled time
        // and would never finish afterwards.
        yield return new WaitForSeconds(.01f);
        

        BackgroundBlack.SetActive(true);
        Time.timeScale = 0;
        Upgrade1.SetActive(true);
        Upgrade2.SetActive(true);
        Upgrade3.SetActive(true);
        
        pause.SetActive(false);
        }
    }

    void StatsDisplay() {

        FullDisplay.SetText("Rain Size: "+ rain.transform.localScale.x.ToString () +
            "\nRain Intensity: " + (AttackController.RainPower * 10f).ToString() + "drops/s" + 
            "\nRain speed: " + (AttackController.RainSpeed).ToString() + "m/s" +
            "\nRain damage: " + (AttackController.RainDamage).ToString() +

            "\n\nShot size: "+ Shot.transform.localScale.x.ToString () +
            "\nShot Cooldown: " + (AttackController.ShotCooldown).ToString() + "s" +
            "\nShot Amount: " + (AttackController.ShotAmount).ToString() +
            "\nShot Damage: " + (AttackController.ShotDamage).ToString() +

            "\n\nDagger Directions: " + (AttackController.DaggerDirection).ToString() + 
            "\nDagger Pulses: " + (AttackController.DaggerAmount).ToString() + 
            "\nDagger Cooldown: " + Decimal.Round((decimal)AttackController.DaggerCooldown, 2).ToString() + "s" + 
            "\nDagger Damage: " + Decimal.Round((decimal)AttackController.DaggerDamage, 2).ToString() + 

            "\n\nOrb Count: " + (Upgrading.upg[2,4] + 1).ToString() + 
            "\nOrb Speed: " + Decimal.Round((decimal)AttackController.OrbitSpeed, 2).ToString() + "m/s"+
            "\nOrb Size: " + Decimal.Round((decimal)BaseAttack.transform.localScale.x, 2).ToString() +
            "\nOrb Damage: "+ (AttackController.OrbitDamage).ToString() + "\n");
        
        
        

        StatDisplay.SetText("Speed: "+Decimal.Round((decimal)speed, 2).ToString() + "m/s"+
            "\n\nRegen: " + regen.ToString() + "hp/s"+
            "\n\nMax Health: "+ maxhealth.ToString() + "hp"+
            "\n\nCrit Chance : " + Decimal.Round((decimal)critchance,2).ToString() + "%"+
            "\n\nCrit Multiplier : " + Decimal.Round((decimal)critmultiplier,2).ToString() + "x"+
            "\n\nDefence: "+ defence.ToString()+
            "\n\nMagnetism: " + xprange.ToString() + " m");


        if (XpDisplay != null) {XpDisplay.SetText("Xp: "+xpcount.ToString() + "/" + LevelThreshold.ToString());}
        if (HpDisplay != null) {HpDisplay.SetText(health.ToString());}
        LevelDisplay.SetText(LevelCounter.ToString());
        if (LevelCounter >= 1000) {LevelDisplay.fontSize = 16;}
        else if (LevelCounter >= 100) {LevelDisplay.fontSize = 20;}
        

    }

    void CharacterMove()
    {
        
        float moveX = Input.GetAxis("Horizontal");
        float moveY = Input.GetAxis("Vertical");

        
        // Speed is in units per second, and a frame step of 1 unit or more is normalised to 1;
        // moving along one axis at speed 9, this happens only for frames longer than about 0.11 s.
        Vector3 move = new Vector3(moveX, moveY, 0) * speed * Time.deltaTime;
        if(move.magnitude >= 1){move.Normalize();}

        transform.Translate(move);
        Vector3 pos = transform.position;

        // The bounds clamp only the copy sent to the camera, which follows at z −5; the player
        // transform itself is not limited here.
        if (pos.y > 75f) {pos.y = 75f;}
        if(pos.y < -75.75f) {pos.y = -75.75f;} 
        if(pos.x > 189.75f){pos.x = 189.75f;} 
        if(pos.x < -190.75f){pos.x = -190.75f;} 
        pos.z = -5;
        Camera.transform.position = pos;
    }

    void DisplayBars() {
        Vector3 tempxp = XpFill.transform.localScale;
        // The ratio is capped at 1, so surplus XP or health above maximum never stretches a bar
        // past its full size.
        tempxp.x = Math.Min(1,xpcount/LevelThreshold)* XPScale.x;
        XpFill.transform.localScale = tempxp;

        //----------------------------------------------

        Vector3 temphp = HpBarfill.transform.localScale;
        temphp.x = Math.Min(1,health/maxhealth) * HPScale.x;
        HpBarfill.transform.localScale = temphp;

    }

    /// <summary>
    /// Flashes the victim's material to 0.7 alpha and back twice, 0.4 s in all; it does nothing
    /// when the object has no Renderer.
    /// </summary>
    public static IEnumerator DamageTaken(GameObject victim) {
        Renderer renderer = victim.GetComponent<Renderer>();
        if (renderer != null)
        {
            Color VictimColor = renderer.material.color;

            for(int i=1; i<=2; i++) {

                VictimColor.a = 0.7f;
                renderer.material.color = VictimColor;

                yield return new WaitForSeconds(0.1f);

                VictimColor.a = 1;
                renderer.material.color = VictimColor;

                
                yield return new WaitForSeconds(0.1f);


            }

        }
        
    }


    /// <summary>
    /// Spawns amount XP objects, each jittered by up to 1.1 in x and y, at z −0.6; xp2 must already
    /// be set by Start.
    /// </summary>
    public static void SpawnXP(int amount, Vector3 pos) {
        Debug.Log("step2");
        
        for(int i=1; i<=amount; i++) {
            float x = UnityEngine.Random.Range(-1.1f,1.1f);
            float y = UnityEngine.Random.Range(-1.1f,1.1f);
            Instantiate(xp2, new Vector3 (pos.x + x, pos.y + y, -0.6f), xp2.transform.rotation);
            Debug.Log("step3");
        }
    }

    /// <summary>
    /// Heals regenmultiplier per tick, then waits 1/regen × regenmultiplier seconds of scaled time
    /// and starts itself again, so a single chain runs and it stops while time is paused. At regen
    /// 0.8 that is 1 hp every 1.25 s. Once regen passes 50 × regenmultiplier, the multiplier rises:
    /// at regen 60, ticks become 2 hp every 0.033 s. Health can pass maxhealth by less than one
    /// tick.
    /// </summary>
    public IEnumerator RegenHealth() {
        if(health < maxhealth) {health += regenmultiplier;}

        yield return new WaitForSeconds((1/regen * regenmultiplier));

        if((1/regen * regenmultiplier) < 0.02f) {regenmultiplier += 1;}
        

        StartCoroutine(RegenHealth());
    }

    public static float crit() {
        int temp = UnityEngine.Random.Range(1,101);
        if (temp <= critchance) {
            return critmultiplier;
        }
        return 1;
    }

    /// <summary>
    /// Defence is subtracted on every hit with no floor, so when defence exceeds dmg the call adds
    /// health.
    /// </summary>
    public static void TakeDamage(float dmg) {
        health -= (dmg - defence);
    }
    
    /// <summary>
    /// Uses unscaled frame time, but the 0.1 s wait runs on scaled time, so the readout freezes
    /// while timeScale is 0.
    /// </summary>
    IEnumerator FPS() {
        while(true) {
        count = 1f/Time.unscaledDeltaTime;
        FPSDisplay.SetText(Decimal.Round((decimal)(count),0).ToString() + " fps");
        yield return new WaitForSeconds(0.1f);
        }
    }
    
    
}
