/*
 * Builds a decorated arena once at start, then keeps adding apples for as long as the component
 * lives. Start mirrors the player and draws the boundary walls. It then places an easter egg,
 * barrels, stones, apples, mushrooms and grass in that order. Each of these picks random integer
 * cells with x in -200..199 and y in -80..79, redrawing until the shared Decorations grid shows
 * the cell free. Barrels, stones, apples, mushrooms and grass mark the cells they take, so earlier
 * items keep later ones off them. Under MainButtons.LowQuality there are a quarter as many stones,
 * mushrooms and grass, and no random mirroring.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.InteropServices.ComTypes;
using UnityEngine;

//my random generation, not sure if you know what that is but it generates environment i guess
public class NdMapGenerator : MonoBehaviour
{
    public GameObject mushroom1; public GameObject mushroom2; public GameObject mushroom3;
    public GameObject stone1; public GameObject stone2; public GameObject stone3; public GameObject stone4;
    /// <summary>
    /// Occupancy grid kept in static fields, where a cell holds 1 once something sits at that
    /// integer position. World coordinates are shifted by Dec_Eq before indexing, so x = -200 lands
    /// at index 800 and x = 199 at 1199. The ±1 neighbours marked around barrels and big stones
    /// also stay well inside the 2005 bounds.
    /// </summary>
    public static int[,] Decorations = new int[2005, 2005]; public static int Dec_Eq = 1000;
    public GameObject grass1; public GameObject grass2; public GameObject grass3; public GameObject grass4;
    public GameObject smallgrass1; public GameObject smallgrass2; public GameObject smallgrass3;
    public GameObject leaf1; public GameObject leaf2;
    public GameObject wall; public GameObject verticalwall;
    public GameObject player;
    public GameObject barrel; public GameObject barrel2; public GameObject apple; public GameObject egg1;
    /// <summary>
    /// Random cell drawn on the previous mushroom pass; the clustered branch of MushroomGenerate
    /// places its mushroom beside this point. Before the first pass it holds whatever value the
    /// field starts with.
    /// </summary>
    public int LastX; public int LastY;
    /// <summary>
    /// Reference to the most recently spawned object, reused by every placer so that RotateObj can
    /// act on it.
    /// </summary>
    GameObject Ist;
    /// <summary>
    /// The order matters because every placer reads Decorations. Barrels go down before stones,
    /// apples, mushrooms and grass, and the cells they claim are skipped by the later passes. The
    /// egg runs before anything is marked, so its only limit is its distance band.
    /// </summary>
    void Start()
    {
        RotateObj(player);
        WallGenerate();
        EasterEggs();
        BarrelGenerate();
        StoneGenerate();
        AppleGenerate();
        MushroomGenerate();
        GrassGenerate();
        // Starts the endless apple loop: the first apple appears at once, and each later one after
        // a wait.
        StartCoroutine(Regenerate());
    }
    void Update()
    {
        
    }
    void EasterEggs()
    {
        Debug.Log("EggsPlaced");
        int _X = Random.Range(-200, 200);
        int _Y = Random.Range(-80, 80);
        // Redraws until x lies at least 150 from the centre, that is -200..-150 or 150..199, on a
        // free cell. The egg's own cell is not marked afterwards.
        while(Decorations[_X + Dec_Eq, _Y + Dec_Eq] == 1 || (_X < 150 && _X > -150))
        {
            _X = Random.Range(-200, 200);
            _Y = Random.Range(-80, 80);
        }
        Instantiate(egg1, new Vector3(_X, _Y, 10), this.transform.rotation);
    }
    void AppleGenerate()
    {
        Debug.Log("ApplesPlaced");
        // i runs 0..12, so 13 apples are placed, and each claims only its own cell.
        for (int i = 0; i <= 12; i++)
        {
            int _X = Random.Range(-200, 200);
            int _Y = Random.Range(-80, 80);
            while(Decorations[_X + Dec_Eq, _Y + Dec_Eq] == 1)
            {
                _X = Random.Range(-200, 200);
                _Y = Random.Range(-80, 80);
            }
            Ist = Instantiate(apple, new Vector3(_X, _Y, -0.5f), this.transform.rotation);
            RotateObj(Ist);
            Decorations[_X + Dec_Eq, _Y + Dec_Eq] = 1;
        }
    }
    void WallGenerate()
    {
        Debug.Log("WallsPlaced");
        // Top and bottom rows put one wall piece every 4.3 units from x = -201 up to just under
        // 201, about 94 per row. They sit at y = 80.5 and -82.5, just outside the -80..79 band
        // that placement draws from.
        for(float i = -201; i < 201; i += 4.3f)
        {
            Instantiate(wall, new Vector3(i, 80.5f, 0.1f), this.transform.rotation);
            Instantiate(wall, new Vector3(i, -82.5f, -0.5f), this.transform.rotation);
        }
        // Side columns put 324 pieces per side at half-unit steps from y = -81 to 80.5, at x = 201
        // and -202. No wall marks the grid.
        for (float i = -81; i < 81; i += 0.5f)
        { 
            Instantiate(verticalwall, new Vector3(201, i, -0.5f), this.transform.rotation);
            Instantiate(verticalwall, new Vector3(-202, i, -0.5f), this.transform.rotation);
        }

    }
    void RotateObj(GameObject obj)
    {
        // Random.Range on ints excludes its upper bound, so num is 1 or 2 and about half the
        // objects get scale.x negated, which mirrors them. With LowQuality nothing is mirrored.
        if(MainButtons.LowQuality == false){
        int num = Random.Range(1, 3);
        Vector3 scale = obj.transform.localScale;
        if(num == 1)
        { scale.x = -scale.x; }
        obj.transform.localScale = scale;
        }
    }
        void BarrelGenerate()
    {
        Debug.Log("BarrelsPlaced");
        // i runs 0..70, so 71 barrels are placed. c in 1..100 picks barrel2 for 1..10, about 10%,
        // and barrel otherwise.
        for (int i = 0; i <= 70; i++)
        {
            int _X = Random.Range(-200, 200);
            int _Y = Random.Range(-80, 80);
            int c = Random.Range(1, 101);
            while(Decorations[_X + Dec_Eq, _Y + Dec_Eq] == 1)
            {
                _X = Random.Range(-200, 200);
                _Y = Random.Range(-80, 80);
            }
            if(c <= 10)
            {
                Ist = Instantiate(barrel2, new Vector3(_X, _Y, -0.5f), this.transform.rotation);
            }
            else if(c <= 100)
            {
                Ist = Instantiate(barrel, new Vector3(_X, _Y, -0.5f), this.transform.rotation);
            }
            RotateObj(Ist);
            // Claims the cell and its four direct neighbours in a plus shape, so nothing placed
            // later touches a barrel's sides.
            Decorations[_X + Dec_Eq, _Y + Dec_Eq] = 1;
            Decorations[_X + 1 + Dec_Eq, _Y + Dec_Eq] = 1;
            Decorations[_X - 1 + Dec_Eq, _Y + Dec_Eq] = 1;
            Decorations[_X + Dec_Eq, _Y - 1 + Dec_Eq] = 1;
            Decorations[_X + Dec_Eq, _Y + 1 + Dec_Eq] = 1;
        }
    }

    
    /// <summary>
    /// Spawns one apple on a free cell, waits, then starts a fresh copy of itself. Unlike
    /// AppleGenerate, it does not mark the cell it uses.
    /// </summary>
    IEnumerator Regenerate() //regenerates apple
    {
        int _X = Random.Range(-200, 200);
        int _Y = Random.Range(-80, 80);
        while (Decorations[_X + Dec_Eq, _Y + Dec_Eq] == 1)
        {
            _X = Random.Range(-200, 200);
            _Y = Random.Range(-80, 80);
        }
        Ist = Instantiate(apple, new Vector3(_X, _Y, -0.5f), this.transform.rotation);
        RotateObj(Ist);
        // The wait shrinks as Movement.LevelCounter rises: 0 gives 30 seconds and 50 gives 20.
        // From 100 on, Mathf.Max holds it at 10.
        yield return new WaitForSeconds(Mathf.Max(10f, 30f - Movement.LevelCounter / 5));
        StartCoroutine(Regenerate());
    }

    void MushroomGenerate()
    {
        Debug.Log("ShroomsPlaced");
        // There are 211 passes normally, since i runs 0..counter. LowQuality gives 210 / 4 = 52,
        // so 53 passes.
        int counter = 210;
        if(MainButtons.LowQuality == true)
        { counter = counter / 4; }
        for (int i = 0; i <= counter; i++)
        {
            int c = Random.Range(1, 101);
            int _X = Random.Range(-200, 200);
            int _Y = Random.Range(-80, 80);
            while(Decorations[_X + Dec_Eq, _Y + Dec_Eq] == 1)
            {
                _X = Random.Range(-200, 200);
                _Y = Random.Range(-80, 80);
            }
            // Random.Range(1, 40) yields 1..39, so 10 of 39 values, about 26%, take the clustered
            // branch. That branch ignores the freshly drawn cell and places next to LastX, LastY
            // instead.
            if (Random.Range(1, 40) <= 10)
            {
                // Because the upper bound is excluded, Random.Range(1, 2) always returns 1. The
                // candidate is therefore always the diagonal cell (LastX + 1, LastY + 1), and each
                // retry tests that same cell.
                int ofx = Random.Range(1, 2);
                int ofy = Random.Range(1, 2);
                // counter1 limits the retries: while the cell is busy it counts down from 10 and
                // the loop breaks at 0. The check below then uses that 0 to skip placement, while
                // a cell found free on the first test leaves it at 10.
                int counter1 = 10;
                while (Decorations[LastX + ofx + Dec_Eq, LastY + ofy + Dec_Eq] == 1 )
                {
                    ofx = Random.Range(1, 2);
                    ofy = Random.Range(1, 2);
                    counter1 -= 1;
                    if (counter1 == 0)
                    {
                        break;
                    }
                }
                if (counter1 != 0)//we dont want them to spawn inside of a barrel :(
                {
                    // Variant split for c in 1..100: mushroom1 for 1..60, mushroom2 for 61..90 and
                    // mushroom3 for 91..100.
                    if (c <= 60)
                    {
                        Ist = Instantiate(mushroom1, new Vector3(LastX + ofx, LastY + ofy, 10), this.transform.rotation);
                    }
                    else if (c <= 90)
                    {
                        Ist = Instantiate(mushroom2, new Vector3(LastX + ofx, LastY + ofy, 10), this.transform.rotation);
                    }
                    else if (c <= 100)
                    {
                        Ist = Instantiate(mushroom3, new Vector3(LastX + ofx, LastY + ofy, 10), this.transform.rotation);
                    }
                    RotateObj(Ist);
                    Decorations[LastX + ofx + Dec_Eq, LastY + ofy + Dec_Eq] = 1;
                }
            }
        else
        {
            if (c <= 60)
            {
                Ist = Instantiate(mushroom1, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            else if (c <= 90)
            {
                Ist = Instantiate(mushroom2, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            else if (c <= 100)
            {
                Ist = Instantiate(mushroom3, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            RotateObj(Ist);
            Decorations[_X + Dec_Eq, _Y + Dec_Eq] = 1;
        }
            // LastX and LastY take the drawn random cell on both branches. The next cluster
            // therefore forms beside that cell even when this pass placed its mushroom elsewhere.
            LastX = _X;
            LastY = _Y;
    }
    }

    void StoneGenerate()
    {
        Debug.Log("StonesPlaced");
        // 181 stones are placed (counter + 1), or 46 under LowQuality since 180 / 4 = 45.
        int counter = 180;
        if (MainButtons.LowQuality == true)
        { counter = counter / 4; }
        for (int i = 0; i <= counter; i++)
        {
            int c = Random.Range(1, 101);
            int _X = Random.Range(-200, 200);
            int _Y = Random.Range(-80, 80);
            while(Decorations[_X + Dec_Eq, _Y + Dec_Eq] == 1)
            {
                _X = Random.Range(-200, 200);
                _Y = Random.Range(-80, 80);
            }
            // c splits into stone1, stone2 and stone3 at 30% each, with stone4 taking 91..100.
            // Only stone2 is placed at z = 10, and stones are never mirrored.
            if (c <= 30)
            {
                Ist = Instantiate(stone1, new Vector3(_X, _Y, -0.5f), this.transform.rotation);
            }
            else if (c <= 60)
            {
                Ist = Instantiate(stone2, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            else if (c <= 90)
            {
                Ist = Instantiate(stone3, new Vector3(_X, _Y, -0.5f), this.transform.rotation);
            }
            else if (c <= 100)
            {
                Ist = Instantiate(stone4, new Vector3(_X, _Y, -0.5f), this.transform.rotation);
            }
            Decorations[_X + Dec_Eq, _Y + Dec_Eq] = 1;
            if (c > 30 && c <= 60)//this type is big so it covers more coordinates
            {
                Decorations[_X + 1 + Dec_Eq, _Y + Dec_Eq] = 1;
                Decorations[_X - 1 + Dec_Eq, _Y + Dec_Eq] = 1;
                Decorations[_X + Dec_Eq, _Y - 1 + Dec_Eq] = 1;
                Decorations[_X + Dec_Eq, _Y + 1 + Dec_Eq] = 1;
            }
        }
    }

        void GrassGenerate()
    {
        Debug.Log("GrassAndLeavesPlaced");
        // There are 2201 passes normally and 551 under LowQuality: 2200 / 4 = 550, plus the i = 0
        // pass.
        int counter = 2200;
        if (MainButtons.LowQuality == true)
        { counter = counter / 4; }
        for (int i = 0; i <= counter; i++)
        {
            int c = Random.Range(1, 101);
            int _X = Random.Range(-200, 200);
            int _Y = Random.Range(-80, 80);
            while(Decorations[_X + Dec_Eq, _Y + Dec_Eq] == 1)
            {
                _X = Random.Range(-200, 200);
                _Y = Random.Range(-80, 80);
            }
            // Seven grass types share 1..98 in 14-point bands. leaf1 and leaf2 each get a single
            // value, 99 and 100, so each leaf appears about 1% of the time.
            if (c <= 14)
            {
                Ist = Instantiate(grass1, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            else if (c <= 28)
            {
                Ist = Instantiate(grass2, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            else if (c <= 42)
            {
                Ist = Instantiate(grass3, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            else if (c <= 56)
            {
                Ist = Instantiate(grass4, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            else if(c <= 70)
            {
                Ist = Instantiate(smallgrass1, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            else if (c <= 84)
            {
                Ist = Instantiate(smallgrass2, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            else if (c <= 98)
            {
                Ist = Instantiate(smallgrass3, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            else if (c <= 99)
            {
                Ist = Instantiate(leaf1, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            else if (c <= 100)
            {
                Ist = Instantiate(leaf2, new Vector3(_X, _Y, 10), this.transform.rotation);
            }
            RotateObj(Ist);
            Decorations[_X + Dec_Eq, _Y + Dec_Eq] = 1;
        }
    }
}
