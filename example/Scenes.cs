// The scenes that Unity would load from the game's scene files, built in code: the objects with
// their names, tags, colliders and every script field wired. Art is a blank object and a sound a
// blank clip with a length. Templates (prefabs in Unity) stand far outside the map.
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
    // Registers the builders and loads the first scene, as the game starts.
    public static void Start()
    {
        // NewGame is built by the same builder as Main Screen, so loading either gives the same
        // menu objects.
        SceneManager.AddScene("Main Screen", BuildMenu);
        SceneManager.AddScene("NewGame", BuildMenu);
        SceneManager.AddScene("Loading", BuildLoading);
        SceneManager.AddScene("Battle1", BuildBattle);
        SceneManager.LoadScene("Main Screen");
        // The first scene is built here, before Program reads its first command, so a show
        // straight after start already sees the menu.
        Engine.LoadPendingScene();
    }

    /// <summary>
    /// Every object lies in the z = 0 plane; the collision test in Physics.cs reads only x and y.
    /// </summary>
    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        obj.transform.position = new Vector3(x, y, 0f);
        return obj;
    }

    /// <summary>
    /// An object can carry several texts; show prints them on one line joined with a bar, in the
    /// order they were added.
    /// </summary>
    static TMP_Text Text(GameObject obj, string text)
    {
        TMP_Text component = obj.AddComponent<TMP_Text>();
        component.SetText(text);
        return component;
    }

    /// <summary>
    /// The radius is scaled by the transform's x scale when overlaps are tested, so a later change
    /// of localScale changes the reach.
    /// </summary>
    static void Body(GameObject obj, float radius, bool trigger)
    {
        Collider2D collider = obj.AddComponent<Collider2D>();
        collider.radius = radius;
        collider.isTrigger = trigger;
    }

    // Every sound field of the script gets a blank half-second clip named after the field.
    static T Sounds<T>(T script) where T : Component
    {
        // GetFields with no flags returns only public fields, so a private AudioClip field is left
        // null.
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                // 22050 samples at 44100 Hz give a clip length of 22050 / 44100 = 0.5 seconds.
                field.SetValue(script, AudioClip.Create(field.Name, 22050, 1, 44100, false));
            }
        }
        return script;
    }

    static void BuildMenu()
    {
        GameObject updateInfo = Make("UpdateInfo1", 0f, 0f);
        Text(updateInfo, "New: difficulty and quality settings");
        // The update info starts hidden and is reached only through the MainButtons field
        // UpdateInfo1.
        updateInfo.SetActive(false);
        GameObject menu = Make("Menu", 0f, 0f);
        MainButtons buttons = menu.AddComponent<MainButtons>();
        buttons.UpdateInfo1 = updateInfo;
        // The four menu texts share the Menu object; survived starts empty, so show leaves it out
        // until it is given text.
        buttons.gamestart = Text(menu, "Start Game");
        buttons.diff = Text(menu, "Normal");
        buttons.quality = Text(menu, "High Quality");
        buttons.survived = Text(menu, "");
        GameObject highScore = Make("HighScore", 0f, 0f);
        highScore.AddComponent<highscore>().hiscore = Text(highScore, "");
    }

    static void BuildLoading()
    {
        GameObject loading = Make("Loading", 0f, 0f);
        loading.AddComponent<Animator>();
        loading.AddComponent<LoadManager>().Loading = Text(loading, "Loading.");
    }

    static void BuildBattle()
    {
        // The timer first, so that the scripts that read it see this game's time.
        Make("TimeManager", 0f, 0f).AddComponent<TimeManager>().TimeDisplay = Text(Make("TimeDisplay", 0f, 0f), "");
        GameObject player = Make("Player", 0f, 0f, "Player");
        Body(player, 0.5f, false);
        Movement movement = Sounds(player.AddComponent<Movement>());
        GameObject camera = Make("Main Camera", 0f, 0f);

        // The three orbs start on the player at the origin, as triggers.
        GameObject[] orbs = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            orbs[i] = Make("BaseAttack" + (i + 1), 0f, 0f);
            Body(orbs[i], 0.5f, true);
            Sounds(orbs[i].AddComponent<BaseAttackAI>());
        }
        // The templates stand from x = 1000 in steps of 10; the largest two reaches, 0.6 + 0.5 =
        // 1.1, are far below 10, so no two of them overlap each other or anything near the origin.
        GameObject dagger = Make("dagger", 1000f, 0f);
        Body(dagger, 0.3f, true);
        Sounds(dagger.AddComponent<DaggerAttackAI>());
        // Of the templates, only the dagger starts inactive; shot and lava rain stay active far
        // away.
        dagger.SetActive(false);
        GameObject shot = Make("shot", 1010f, 0f);
        Body(shot, 0.5f, true);
        Sounds(shot.AddComponent<PowerShotAttackAI>());
        GameObject lavaRain = Make("LavaRain", 1020f, 0f);
        Body(lavaRain, 0.3f, true);
        lavaRain.AddComponent<LavaRainAttackAI>();

        GameObject xp = Make("xp", 1030f, 0f);
        Body(xp, 0.2f, true);
        Sounds(xp.AddComponent<XpAI>()).player = player;
        GameObject broccoli = Make("broccoli", 1040f, 0f, "Enemy");
        Body(broccoli, 0.5f, false);
        broccoli.AddComponent<BroccoliAI>();
        broccoli.AddComponent<MeleeFollow>().player = player;
        broccoli.AddComponent<Rotation>().player = player;
        broccoli.AddComponent<Renderer>();
        GameObject barrel = Make("barrel", 1050f, 0f, "LootBox");
        Body(barrel, 0.5f, false);
        Sounds(barrel.AddComponent<BarrelAI>());
        GameObject barrel2 = Make("barrel2", 1060f, 0f, "BigLootBox");
        Body(barrel2, 0.6f, false);
        Sounds(barrel2.AddComponent<RareBarrelAI>());
        GameObject apple = Make("apple", 1070f, 0f);
        Body(apple, 0.4f, false);
        Sounds(apple.AddComponent<AppleAI>());
        GameObject sound = Make("soundFXObject", 1080f, 0f);
        AudioSource source = sound.AddComponent<AudioSource>();

        // The bar fills and their unfilled parts are blank objects, with no text and no collider.
        GameObject hpFill = Make("HpBarfill", 0f, 0f);
        GameObject xpFill = Make("XpFill", 0f, 0f);
        GameObject hpUnfill = Make("HpBarUnfill", 0f, 0f);
        GameObject xpUnfill = Make("XpUnFill", 0f, 0f);
        // The black background, full stats and pause aura start inactive.
        GameObject black = Make("BackgroundBlack", 0f, 0f);
        black.SetActive(false);
        GameObject fullStats = Make("FullStats", 0f, 0f);
        fullStats.SetActive(false);
        GameObject pauseAura = Make("PauseAura", 0f, 0f);
        pauseAura.SetActive(false);
        GameObject pause = Make("Pause", 0f, 0f);
        Button button = Sounds(pause.AddComponent<Button>());
        button.FullStats = fullStats;
        button.PauseAura = pauseAura;
        button.BackroundBlack = black;
        // The survived text sits on PauseAura, so show lists it only while PauseAura is active.
        button.survived = Text(pauseAura, "");

        GameObject[] cards = new GameObject[3];
        // All three cards are made before any is wired, because each card needs references to all
        // three.
        for (int i = 0; i < 3; i++)
        {
            // Each card's tag is its own name: Upgrade1, Upgrade2 and Upgrade3.
            cards[i] = Make("Upgrade" + (i + 1), 0f, 0f, "Upgrade" + (i + 1));
        }
        foreach (GameObject card in cards)
        {
            Upgrading upgrading = card.AddComponent<Upgrading>();
            upgrading.BaseAttack1 = orbs[0];
            upgrading.BaseAttack2 = orbs[1];
            upgrading.BaseAttack3 = orbs[2];
            // Upgrade is the card's own object, while Upgrade1 to Upgrade3 are the same three
            // cards on every card.
            upgrading.Upgrade = card;
            upgrading.shot = shot;
            upgrading.rain = lavaRain;
            upgrading.Upgrade1 = cards[0];
            upgrading.Upgrade2 = cards[1];
            upgrading.Upgrade3 = cards[2];
            // Title and description share the card object, so show prints them joined with a bar
            // once the cards are active and hold text.
            upgrading.UpTitle = Text(card, "");
            upgrading.UpDesc = Text(card, "");
            upgrading.BackgroundBlack = black;
            upgrading.pause = pause;
            // The cards start inactive, after all their fields are set.
            card.SetActive(false);
        }

        movement.xp = xp;
        movement.Camera = camera;
        movement.BaseAttack = orbs[0];
        movement.Shot = shot;
        movement.rain = lavaRain;
        movement.XpFill = xpFill;
        movement.HpBarfill = hpFill;
        movement.pause = pause;
        movement.XpUnFill = xpUnfill;
        movement.HpBarUnfill = hpUnfill;
        movement.BackgroundBlack = black;
        movement.Upgrade1 = cards[0];
        movement.Upgrade2 = cards[1];
        movement.Upgrade3 = cards[2];
        // FullDisplay lives on FullStats and is listed by show only while FullStats is active.
        movement.FullDisplay = Text(fullStats, "");
        GameObject stats = Make("Stats", 0f, 0f);
        stats.AddComponent<StatsManager>();
        // The stat text shares its object with StatsManager.
        movement.StatDisplay = Text(stats, "");
        movement.XpDisplay = Text(Make("XpDisplay", 0f, 0f), "");
        movement.LevelDisplay = Text(Make("LevelDisplay", 0f, 0f), "");
        movement.FPSDisplay = Text(Make("FPSDisplay", 0f, 0f), "");
        movement.HpDisplay = Text(Make("HpDisplay", 0f, 0f), "");

        AttackController attacks = Make("AttackController", 0f, 0f).AddComponent<AttackController>();
        attacks.player = player;
        attacks.dagger = dagger;
        attacks.shot = shot;
        attacks.BaseAttack1 = orbs[0];
        attacks.BaseAttack2 = orbs[1];
        attacks.BaseAttack3 = orbs[2];
        attacks.LavaRain = lavaRain;

        EnemyManager enemies = Make("EnemyManager", 0f, 0f).AddComponent<EnemyManager>();
        enemies.player = player;
        enemies.broccoli = broccoli;
        enemies.wavedisplay = Text(Make("wavedisplay", 0f, 0f), "");

        NdMapGenerator map = Make("NdMapGenerator", 0f, 0f).AddComponent<NdMapGenerator>();
        map.player = player;
        map.barrel = barrel;
        map.barrel2 = barrel2;
        map.apple = apple;
        // Every public GameObject field of NdMapGenerator that is still null after the four fields
        // above gets a blank object named after the field, the first at x = 1100, the next at 1110
        // and so on; which field gets which place follows the order GetFields returns.
        float x = 1100f;
        foreach (FieldInfo field in typeof(NdMapGenerator).GetFields())
        {
            if (field.FieldType == typeof(GameObject) && field.GetValue(map) == null)
            {
                field.SetValue(map, Make(field.Name, x, 0f));
                x += 10f;
            }
        }

        IconManager icons = Make("IconManager", 0f, 0f).AddComponent<IconManager>();
        // OrbIcon is the only icon placed away from the origin, at (40, 40).
        icons.OrbText = Text(Make("OrbIcon", 40f, 40f), "");
        icons.DaggerText = Text(Make("DaggerIcon", 0f, 0f), "");
        icons.ShotText = Text(Make("ShotIcon", 0f, 0f), "");
        icons.LavaRainText = Text(Make("LavaRainIcon", 0f, 0f), "");

        SoundFXManager sounds = Make("SoundFXManager", 0f, 0f).AddComponent<SoundFXManager>();
        // soundFXObject is not public, so it is set by reflection; if the field is renamed or
        // removed, GetField returns null and this line throws.
        typeof(SoundFXManager).GetField("soundFXObject", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(sounds, source);
        // The Discord controller gets no fields wired.
        Make("DiscordController", 0f, 0f).AddComponent<DiscordController>();
    }
}
