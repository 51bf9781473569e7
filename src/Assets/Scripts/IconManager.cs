/*
 * Shows the weapon icons and their upgrade counts. Every frame SetDisplayIcons totals each
 * weapon's row of Upgrading.upg and writes the totals to the text fields. The first time a
 * weapon's total is 1, LoadIcon places its icon in the next slot to the right of the orb icon.
 */
using UnityEngine;
using TMPro;

public class IconManager : MonoBehaviour
{
    public static GameObject OrbIcon;
    public static GameObject DaggerIcon;
    public static GameObject ShotIcon;
    public static GameObject LavaRainIcon;

    public TMP_Text OrbText;
    public TMP_Text DaggerText;
    public TMP_Text ShotText;
    public TMP_Text LavaRainText;

    public int AttackNumber = 1;




    /// <summary>
    /// The icons are looked up by name and kept in static fields; all but the orb start hidden.
    /// </summary>
    void Start() {
        OrbIcon = GameObject.Find("OrbIcon");
        DaggerIcon = GameObject.Find("DaggerIcon");
        
        DaggerIcon.SetActive(false);
        ShotIcon = GameObject.Find("ShotIcon");
        
        ShotIcon.SetActive(false);
        LavaRainIcon = GameObject.Find("LavaRainIcon");
        
        LavaRainIcon.SetActive(false);
        
        
    }

    
    public void Update()
    {
        SetDisplayIcons();
    }


    /// <summary>
    /// Slots are Screen.width/19.7 apart and AttackNumber counts them from 1, so icons line up in
    /// the order the weapons are unlocked.
    /// </summary>
    public void LoadIcon(GameObject icon) {
        Vector3 temp = OrbIcon.transform.position;
        temp.x += Screen.width/19.7f * AttackNumber;
        icon.transform.position = temp;
        icon.SetActive(true);
        AttackNumber++;
    }



    public void SetDisplayIcons() {
        // Orbs adds 1 for the starting orb; the activeSelf checks stop an icon from being placed
        // twice.
        int Orbs = Upgrading.upg[2,1] + Upgrading.upg[2,2] + Upgrading.upg[2,3] + Upgrading.upg[2,4] + 1;
        int Dagger = Upgrading.upg[3,1] + Upgrading.upg[3,2] + Upgrading.upg[3,3] + Upgrading.upg[3,4] + Upgrading.upg[3,5];
        int Shot = Upgrading.upg[4,1] + Upgrading.upg[4,2] + Upgrading.upg[4,3] + Upgrading.upg[4,4] + Upgrading.upg[4,5];
        int Rain = Upgrading.upg[5,1] + Upgrading.upg[5,2] + Upgrading.upg[5,3] + Upgrading.upg[5,4];

        if(Dagger == 1 && !DaggerIcon.activeSelf) {
            LoadIcon(DaggerIcon);
        }
        if(Shot == 1 && !ShotIcon.activeSelf) {
            LoadIcon(ShotIcon);
        }
        if(Rain == 1 && !LavaRainIcon.activeSelf) {
            LoadIcon(LavaRainIcon);
        }

        
        OrbText.SetText(Orbs.ToString());
        DaggerText.SetText(Dagger.ToString());
        ShotText.SetText(Shot.ToString());
        LavaRainText.SetText(Rain.ToString());

    }

    
        
        
        
}
