// The host's part of the game: builds the menu scene (build index 1) and the Gameplay scene
// (build index 2) from the real scripts, with plain objects where the art and sounds would be.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Sizes the level buttons, their Cash values, the spawn points and the level roots; EnemyTags'
    /// groups also run up to level 20.
    /// </summary>
    public const int LevelCount = 20;

    /// <summary>
    /// Commands treats build index 1 as the menu, and the names let Application.LoadLevel(string)
    /// find an index.
    /// </summary>
    public static void Register()
    {
        Host.AddScene(1, "Menu", BuildMenu);
        Host.AddScene(2, "Gameplay", BuildGameplay);
    }

    /// <summary>
    /// With a parent, offset is added to the parent's current position; without one, it is the
    /// world position. An inactive object hides its whole subtree from activeInHierarchy.
    /// </summary>
    static GameObject Make(string name, Transform parent, Vector3 offset, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent;
            go.transform.position = parent.position + offset;
        }
        else
        {
            go.transform.position = offset;
        }
        go.SetActive(active);
        return go;
    }

    static GameObject Make(string name, Transform parent, bool active = true)
    {
        return Make(name, parent, Vector3.zero, active);
    }

    /// <summary>
    /// Each label is its own child object holding a Text, which is what PrintScreen prints.
    /// </summary>
    static Text Label(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    public static void BuildMenu()
    {
        // This is a root named Canvas, so Commands.Canvas finds it and prints its direct children
        // as panels; CoinBar's Coins text therefore shows under a "[CoinBar]" panel of its own.
        Transform canvas = Make("Canvas", null).transform;
        MainMenu menu = Make("MainMenu", null).AddComponent<MainMenu>();
        menu.buttonsound = menu.gameObject.AddComponent<AudioSource>();

        menu.totalcoins = Label("Coins", Make("CoinBar", canvas).transform);
        menu.mainMenuPanel = Make("MainMenuPanel", canvas);
        menu.soundButton = Make("SoundButton", menu.mainMenuPanel.transform);
        menu.soundButton.AddComponent<Button>();
        menu.soundButton.AddComponent<Image>();
        menu.Sound = new Sprite[] { new Sprite { name = "SoundOn" }, new Sprite { name = "SoundOff" } };
        // These panels start hidden, so only CoinBar and MainMenuPanel print until something
        // activates the others.
        menu.quitPanel = Make("QuitPanel", canvas, false);
        menu.weaponSelectionPanel = Make("WeaponSelectionPanel", canvas, false);
        menu.dealpanel = Make("DealPanel", canvas, false);
        menu.loadingPanel = Make("LoadingPanel", canvas, false);

        menu.rifleSelectionPanel = Make("RifleSelectionPanel", canvas, false);
        Transform shop = menu.rifleSelectionPanel.transform;
        menu.buybtn = Make("Buy", shop, false);
        menu.selectbtn = Make("Select", shop, false);
        menu.gunamount = Label("Price", shop);
        menu.lockedimg = Make("Locks", shop);
        menu.gunDetail = Make("GunDetail", shop);
        // Holds one damage value per rifle: Detail1 holds 8 and Detail4 holds 13. Each prints as
        // GunDetail/DetailN/Damage, but only once its hidden Detail object is active.
        int[] damage = { 8, 10, 12, 13 };
        for (int i = 0; i < 4; i++)
        {
            Make("Lock" + (i + 1), menu.lockedimg.transform);
            Label("Damage", Make("Detail" + (i + 1), menu.gunDetail.transform, false).transform).text = damage[i].ToString();
        }

        // This is a root outside the canvas, so PrintScreen never lists these rifle models.
        menu.riflesAnimation = Make("RiflesAnimation", null, false);
        menu.rifle1 = Make("Rifle1", menu.riflesAnimation.transform, false);
        menu.rifle2 = Make("Rifle2", menu.riflesAnimation.transform, false);
        menu.rifle3 = Make("Rifle3", menu.riflesAnimation.transform, false);
        menu.rifle4 = Make("Rifle4", menu.riflesAnimation.transform, false);

        menu.levelSelectionPanel = Make("LevelSelectionPanel", canvas, false);
        menu.levelChange = Make("LevelScroll", menu.levelSelectionPanel.transform).AddComponent<ScrollRect>();
        menu.levels = new GameObject[LevelCount];
        menu.Cash = new int[LevelCount];
        for (int i = 0; i < LevelCount; i++)
        {
            menu.levels[i] = Make("Level" + (i + 1), menu.levelChange.transform);
            // Every level button starts non-interactable, so the level command calls each one
            // locked until something enables it; Cash rises by 100 a level, from 100 for level 1
            // to 2000 for level 20.
            menu.levels[i].AddComponent<Button>().interactable = false;
            menu.Cash[i] = 100 * (i + 1);
        }
    }

    public static void BuildGameplay()
    {
        // Five AudioSources share this object; each field holds its own, whereas
        // GetComponent<AudioSource> would return only the first.
        GameObject managerObject = Make("GameManager", null);
        GameManager manager = managerObject.AddComponent<GameManager>();
        manager.levelcompletesound = managerObject.AddComponent<AudioSource>();
        manager.levefailedsound = managerObject.AddComponent<AudioSource>();
        manager.headshotsound = managerObject.AddComponent<AudioSource>();
        manager.buttonsound = managerObject.AddComponent<AudioSource>();
        manager.warningSound = managerObject.AddComponent<AudioSource>();

        // This scene gets its own root Canvas, found the same way as the menu's.
        Transform canvas = Make("Canvas", null).transform;
        manager.gameplaypanel = Make("GameplayPanel", canvas);
        Transform hud = manager.gameplaypanel.transform;
        manager.enemyCounttext = Label("EnemiesLeft", hud);
        manager.totalBodyCount = Label("Bodies", hud);
        manager.headShotDisplay = Label("HeadShots", hud);
        manager.joystick = Make("Joystick", hud);
        manager.levelcommpletepanel = Make("LevelCompletePanel", canvas, false);
        manager.currentrewartext = Label("Reward", manager.levelcommpletepanel.transform);
        manager.totalBodyCount1 = Label("Bodies", manager.levelcommpletepanel.transform);
        manager.headShotDisplay1 = Label("HeadShots", manager.levelcommpletepanel.transform);
        // This panel is not stored on the GameManager; instead, every level's Health_Civilian
        // receives it.
        GameObject failedPanel = Make("LevelFailedPanel", canvas, false);
        manager.pausepanel = Make("PausePanel", canvas, false);
        manager.loadingpanel = Make("LoadingPanel", canvas, false);
        manager.enemywavepanel = Make("EnemyWavePanel", canvas, false);

        GameObject player = Make("Player", null);
        // The aim command turns the object with this tag toward its target.
        player.tag = "Player1";
        player.AddComponent<Camera>();
        manager.Player = player.transform;

        GameObject rifleSet = Make("RifleSet", player.transform);
        rifleSet.AddComponent<Animator>();
        rifleSet.AddComponent<AudioSource>();
        Raycast_Shooting rifle = rifleSet.AddComponent<Raycast_Shooting>();
        rifle.rifle1 = Make("Rifle1", rifleSet.transform);
        rifle.rifle2 = Make("Rifle2", rifleSet.transform);
        rifle.rifle3 = Make("Rifle3", rifleSet.transform);
        rifle.rifle4 = Make("Rifle4", rifleSet.transform);
        rifle.gunEnd = rifle.rifle1.transform;
        rifle.muzzleFlash = Make("MuzzleFlash", rifle.rifle1.transform).AddComponent<ParticleSystem>();
        rifle.muzzleFlash1 = Make("MuzzleFlash", rifle.rifle2.transform).AddComponent<ParticleSystem>();
        rifle.muzzleFlash2 = Make("MuzzleFlash", rifle.rifle3.transform).AddComponent<ParticleSystem>();
        rifle.muzzleFlash3 = Make("MuzzleFlash", rifle.rifle4.transform).AddComponent<ParticleSystem>();
        rifle.gunSound = new AudioClip { name = "Rifle1Shot" };
        rifle.gunSound1 = new AudioClip { name = "Rifle2Shot" };
        rifle.gunSound2 = new AudioClip { name = "Rifle3Shot" };
        rifle.gunSound3 = new AudioClip { name = "Rifle4Shot" };
        rifle.reload = new AudioClip { name = "Reload" };

        GameObject sniperSet = Make("SniperSet", player.transform);
        sniperSet.AddComponent<Animator>();
        SniperShooting sniper = sniperSet.AddComponent<SniperShooting>();
        sniper.sniperfire = sniperSet.AddComponent<AudioSource>();
        sniperSet.AddComponent<Gun_Animation>();
        sniper.sniper = Make("Sniper", sniperSet.transform);
        sniper.gunEnd = sniper.sniper.transform;
        sniper.gunDamage = 15;
        Make("RayViewer", player.transform).AddComponent<Ray_Viewer>();

        GameObject weapons = Make("Weapons", null);
        // Rifle_Switch holds all five models, with the sniper as weapon5, while Switch_Weapon
        // holds the two sets; Commands reads weapon1's activeness to choose between rifle and
        // sniper.
        Rifle_Switch rifleSwitch = weapons.AddComponent<Rifle_Switch>();
        rifleSwitch.weapon1 = rifle.rifle1;
        rifleSwitch.weapon2 = rifle.rifle2;
        rifleSwitch.weapon3 = rifle.rifle3;
        rifleSwitch.weapon4 = rifle.rifle4;
        rifleSwitch.weapon5 = sniper.sniper;
        Switch_Weapon switchWeapon = weapons.AddComponent<Switch_Weapon>();
        switchWeapon.weapon1 = rifleSet;
        switchWeapon.weapon2 = sniperSet;
        switchWeapon.scopeButton = Make("ScopeButton", hud);
        switchWeapon.shootButton1 = Make("ShootButton1", hud);
        switchWeapon.shootButton2 = Make("ShootButton2", hud);
        switchWeapon.interface1 = Make("RifleAmmo", hud);
        switchWeapon.interface2 = Make("SniperAmmo", hud);
        switchWeapon.reload1 = Make("ReloadButton1", hud);
        switchWeapon.reload2 = Make("ReloadButton2", hud);
        // The ammo labels sit two levels under the HUD, so they print as RifleAmmo/Magazine,
        // SniperAmmo/Chamber and so on.
        rifle.bulletCount = Label("Magazine", switchWeapon.interface1.transform);
        rifle.totalBulletCount = Label("Reserve", switchWeapon.interface1.transform);
        sniper.bulletCount = Label("Chamber", switchWeapon.interface2.transform);
        sniper.totalBulletCount = Label("Reserve", switchWeapon.interface2.transform);

        manager.Player_postion = new Transform[LevelCount];
        manager.Level_number = new GameObject[LevelCount];
        for (int n = 1; n <= LevelCount; n++)
        {
            // Levels lie 100 apart on x: level 3's root is at (300, 0, 0) and its spawn at (300,
            // 1.6, 0), both stored at index n - 1.
            Vector3 place = new Vector3(100 * n, 0, 0);
            manager.Player_postion[n - 1] = Make("Spawn" + n, null, place + new Vector3(0, 1.6f, 0)).transform;
            // Each root is built inactive, so no level's enemies or civilian run Start or Update
            // until that root is activated.
            manager.Level_number[n - 1] = BuildLevel(n, place, player.transform, failedPanel, manager.gameplaypanel);
        }
    }

    // The enemy tags GameManager counts on each level, as its level groups give them.
    public static List<string> EnemyTags(int level)
    {
        // Enemy count by level: 3 for levels 1 to 4, 6 for 5 to 7, 9 for 8 to 14, 12 for 15 to 18
        // and 15 from 19 on; level 12 gets Enemy1 to Enemy9 plus Enemy1e, ten tags in all.
        int count = level < 5 ? 3 : level < 8 ? 6 : level < 15 ? 9 : level < 19 ? 12 : 15;
        List<string> tags = new List<string>();
        for (int k = 1; k <= count; k++)
        {
            tags.Add("Enemy" + k);
        }
        if (level == 3 || level == 4)
        {
            tags.AddRange(new[] { "Enemy1a", "Enemy1b" });
        }
        if (level == 6 || level == 7)
        {
            tags.AddRange(new[] { "Enemy1c", "Enemy1d" });
        }
        if (level >= 11 && level <= 14)
        {
            tags.Add("Enemy1e");
        }
        return tags;
    }

    // EnemyK's colliders and Health script carry K - 1 (none for Enemy1); Enemy1a and the like
    // carry their own letter.
    public static string Suffix(string enemyTag)
    {
        string rest = enemyTag.Substring("Enemy".Length);
        // Worked examples: "Enemy5" gives "4", "Enemy1" gives "", and "Enemy1c" ends in a letter,
        // so it gives "1c".
        return char.IsLetter(rest[rest.Length - 1]) ? rest : rest == "1" ? "" : (int.Parse(rest) - 1).ToString();
    }

    /// <summary>
    /// BuildLevel hands these out round-robin by enemy index, so the eighth enemy of a level gets
    /// Shooting_AI again.
    /// </summary>
    static readonly Type[] Shooters =
    {
        typeof(Shooting_AI), typeof(Shooting_AI1), typeof(Shooting_AI1a), typeof(Shooting_AI1b),
        typeof(Shooting_AI2), typeof(Shooting_AI3), typeof(Shooting_AI4)
    };

    static GameObject BuildLevel(int level, Vector3 place, Transform player, GameObject failedPanel, GameObject gameplayPanel)
    {
        GameObject root = Make("Level" + level, null, place, false);
        List<string> tags = EnemyTags(level);
        for (int i = 0; i < tags.Count; i++)
        {
            string suffix = Suffix(tags[i]);
            // Enemies stand in a row 3 apart at z 25 from the root: the first at x -21, the
            // fifteenth at x 21.
            GameObject enemy = Make(tags[i], root.transform, new Vector3(-21 + 3 * i, 0, 25));
            enemy.tag = tags[i];
            enemy.AddComponent<Animator>();
            enemy.AddComponent<NavMeshAgent>();
            enemy.AddComponent<Rigidbody>();
            // The health script is found by name, Health_AI plus the suffix, in GameManager's
            // assembly; a suffix with no such class gives null and AddComponent then fails, so
            // EnemyTags and these classes must match.
            Type health = typeof(GameManager).Assembly.GetType("Health_AI" + suffix);
            enemy.AddComponent(health);
            GameObject head = Make("Head", enemy.transform, new Vector3(0, 1.7f, 0));
            // Head and body get tags with the enemy's suffix, so Enemy5's parts are tagged Head4
            // and Body4.
            head.tag = "Head" + suffix;
            head.AddComponent<Collider>().radius = 0.25f;
            GameObject body = Make("Body", enemy.transform, new Vector3(0, 1, 0));
            body.tag = "Body" + suffix;
            body.AddComponent<Collider>().radius = 0.4f;

            Type shooterType = Shooters[i % Shooters.Length];
            Component shooter = enemy.AddComponent(shooterType);
            // These fields are set by reflection because the shooter's type is known only as a
            // Type here; each type in Shooters must have public fields named shot and shotspawn,
            // or GetField returns null and the line throws.
            shooterType.GetField("shot").SetValue(shooter, Make("Shot", enemy.transform, false));
            shooterType.GetField("shotspawn").SetValue(shooter, Make("ShotSpawn", enemy.transform, new Vector3(0, 1.5f, 0)).transform);

            // Only enemies whose health class has a non-public instance method named Delay get a
            // patrol, and their Patrol_AI starts disabled.
            if (health.GetMethod("Delay", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
            {
                Patrol_AI patrol = enemy.AddComponent<Patrol_AI>();
                patrol.enabled = false;
                patrol.player = player;
                // Each patrolling enemy gets its own Route under the level root, at the root's
                // position.
                patrol.path = Make("Route", root.transform).AddComponent<Waypoints_AI>();
                for (int p = 0; p < 8; p++)
                {
                    Vector3 offset = new Vector3(p % 2 == 0 ? -2 : 2, 0, p < 4 ? 0 : 3);
                    // The Route sits at place, so subtracting place leaves each waypoint at the
                    // enemy's position plus offset: for p 0 to 3 the x offset alternates -2 and 2
                    // at z 0, and p 4 to 7 repeat that at z 3.
                    patrol.path.waypoints.Add(Make("Waypoint" + (p + 1), patrol.path.transform, enemy.transform.position - place + offset).transform);
                }
            }
        }

        // The civilian stands at place plus (15, 1, 5).
        GameObject civilian = Make("Civilian", root.transform, new Vector3(15, 1, 5));
        civilian.tag = "Civilian";
        civilian.AddComponent<Animator>();
        civilian.AddComponent<NavMeshAgent>();
        civilian.AddComponent<Collider>();
        Health_Civilian civilianHealth = civilian.AddComponent<Health_Civilian>();
        // The civilians of all 20 levels share this one failed panel and the same gameplay HUD.
        civilianHealth.levelFailedPanel = failedPanel;
        civilianHealth.gameplaypanel = gameplayPanel;
        Civilian_AI walk = civilian.AddComponent<Civilian_AI>();
        walk.path = Make("CivilianRoute", root.transform).AddComponent<Waypoints_Civilians>();
        Vector3[] loop = { new Vector3(15, 1, 5), new Vector3(20, 1, 5), new Vector3(20, 1, 10), new Vector3(15, 1, 10) };
        foreach (Vector3 point in loop)
        {
            // The loop points are offsets from CivilianRoute, which sits at the root, so they
            // trace a 5 by 5 square whose first corner is the civilian's own spot.
            walk.path.waypoints.Add(Make("Waypoint", walk.path.transform, point).transform);
        }
        return root;
    }
}
