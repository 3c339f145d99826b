/*
 * Drives whole levels through the Play helpers. Each test starts with Level, which saves the level
 * as unlocked, picks a weapon in the menu and waits in 0.1 s steps until scene 2, the gameplay
 * scene, has loaded. A shot is an aim command at a tagged object followed by fire. Timed behaviour
 * is checked by running wait commands up to both sides of a moment and asserting the state before
 * and after it. State is read back from the stubs: animator bools, audio clips, summed rigidbody
 * force, the last debug ray and the texts on canvas panels.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GameplayTests
{
    [Fact]
    public void LevelStartsAtItsSpawnWithTheChosenRifle()
    {
        // Level 4 reads index 3 of the per-level arrays, its spawn and level object, while the
        // object at index 2 stays hidden.
        GameManager game = Level(4);
        Assert.Equal(game.Player_postion[3].position.x, game.Player.position.x);
        Assert.True(game.Level_number[3].activeSelf);
        Assert.False(game.Level_number[2].activeSelf);
        Assert.NotNull(game.enemy1a);
        Assert.Null(game.enemy4);
        Assert.Equal("5", Text("GameplayPanel", "EnemiesLeft"));
        // The default weapon, Rifle1, shows only rifle1 and deals 8 damage, and the sniper object
        // stays inactive.
        Raycast_Shooting rifle = Find<Raycast_Shooting>();
        Assert.True(rifle.gameObject.activeInHierarchy);
        Assert.True(rifle.rifle1.activeSelf && !rifle.rifle2.activeSelf);
        Assert.Equal(8, rifle.gunDamage);
        Assert.False(Find<SniperShooting>().gameObject.activeInHierarchy);
    }

    [Fact]
    public void RifleFiresAndReloads()
    {
        Level(1);
        Raycast_Shooting rifle = Find<Raycast_Shooting>();
        // One 8-damage body shot is expected to leave the first enemy's health at 2; the sniper's
        // 15 leaving -5 fits the same full health of 10.
        Shoot("Body");
        Assert.Equal(2, Health_AI.currentHealth);
        Assert.True(rifle.muzzleFlash.isPlaying);
        Assert.Same(rifle.gunSound, rifle.GetComponent<AudioSource>().lastClip);
        // The firing bool is expected false again once the fire command returns; the clip went
        // through PlayOneShot, which the AudioSource stub records as lastClip.
        Assert.False(rifle.GetComponent<Animator>().GetBool("rifleFiring"));
        Assert.NotEqual(0f, Tagged("Enemy1").GetComponent<Rigidbody>().force.magnitude);
        // 50 - 1 = 49 rounds in the magazine text.
        Assert.Equal("49", Text("GameplayPanel", "RifleAmmo/Magazine"));

        Shoot("Head1");
        Assert.Equal(1, Find<GameManager>().headShots);
        Assert.True(Find<GameManager>().headshotsound.isPlaying);
        Shoot("Body2");
        Assert.Equal(2, Health_AI2.currentHealth);
        // Three shots leave 47, so reload is expected to top up to 50 and leave 297 in reserve.
        Run("reload");
        Assert.Equal(50f, rifle.currentBullets);
        Assert.Equal(297f, rifle.totalBullets);

        // With an empty magazine and only 10 in reserve, reload moves all 10 and no more, and the
        // next shot takes it to 9.
        rifle.currentBullets = 0;
        rifle.totalBullets = 10;
        Run("reload");
        Assert.Equal(10f, rifle.currentBullets);
        Assert.Equal(0f, rifle.totalBullets);
        Shoot("Body2");
        Assert.Equal(9f, rifle.currentBullets);
    }

    [Fact]
    public void SniperFiresWithOneRoundAndReloads()
    {
        Level(1, "Sniper");
        SniperShooting sniper = Find<SniperShooting>();
        Assert.Equal(15, sniper.gunDamage);
        // 15 damage against the health that 8 brought to 2 gives -5, so a single sniper body shot
        // kills.
        Shoot("Body1");
        Assert.Equal(-5, Health_AI1.currentHealth);
        Assert.True(sniper.sniperfire.isPlaying);
        Assert.Equal(0f, sniper.currentBullets);
        // Two reload commands still expect one round in the magazine and 4 in reserve, which the
        // panel also shows.
        Run("reload");
        Run("reload");
        Assert.Equal(1f, sniper.currentBullets);
        Assert.Equal(4f, sniper.totalBullets);
        Assert.Equal("4", Text("GameplayPanel", "SniperAmmo/Reserve"));

        // The reload between the shots refills the one-round magazine, so Body2 also takes 15.
        Shoot("Head");
        Run("reload");
        Shoot("Body2");
        Assert.Equal(-5, Health_AI2.currentHealth);
    }

    [Fact]
    public void SwitchGunAnimationAndAimingRay()
    {
        GameManager game = Level(1);
        // Switching to the sniper brings up the scope button; its body shot kills the first enemy
        // outright, taking the counter from 3 to 2.
        Run("switch");
        Assert.True(Find<SniperShooting>().gameObject.activeInHierarchy);
        Assert.False(Find<Raycast_Shooting>().gameObject.activeInHierarchy);
        Assert.True(Panel("GameplayPanel").transform.Find("ScopeButton").gameObject.activeSelf);
        Shoot("Body");
        Assert.Equal(2, game.enemycounter);
        Assert.True(Find<Gun_Animation>().GetComponent<Animator>().GetBool("gunAnimation"));
        Run("switch");
        Assert.True(Find<Raycast_Shooting>().gameObject.activeInHierarchy);
        Assert.False(Panel("GameplayPanel").transform.Find("SniperAmmo").gameObject.activeSelf);

        // The debug ray is compared with the player's forward scaled to 50, on x and z only, to
        // three decimals.
        Run("aim Head2");
        Vector3 expected = Tagged("Player1").transform.forward * 50f;
        Assert.Equal(expected.x, Debug.lastRayDirection.x, 3);
        Assert.Equal(expected.z, Debug.lastRayDirection.z, 3);

        // Starting with the sniper, one switch gives the rifle.
        Level(1, "Sniper");
        Run("switch");
        Assert.True(Find<Raycast_Shooting>().gameObject.activeInHierarchy);
        Assert.False(Find<SniperShooting>().gameObject.activeInHierarchy);
    }

    [Fact]
    public void EnemyDiesOnceAndIsRemovedThreeSecondsLater()
    {
        GameManager game = Level(1);
        // Two 8-damage shots kill the enemy (8 → 2 → -6); the third on the corpse must not count
        // it again.
        Shoot("Body");
        Shoot("Body");
        Assert.Equal(2, game.enemycounter);
        Assert.True(Tagged("Enemy1").GetComponent<Animator>().GetBool("isDead"));
        Shoot("Body");
        Assert.Equal(2, game.enemycounter);
        // Removal is bracketed: still there at 2.5 s, gone by 3.1 s, and then counted as one body.
        Run("wait 2.5");
        Assert.NotNull(Tagged("Enemy1"));
        Run("wait 0.6");
        Assert.Null(Tagged("Enemy1"));
        Assert.Equal(1, game.bodyCount);
        Assert.Equal("1", Text("GameplayPanel", "Bodies"));
    }

    [Fact]
    public void WaveEnemyWarnsThenPatrolsAndShoots()
    {
        Level(3);
        GameObject enemy = Tagged("Enemy1a");
        GameObject shortRoute = Tagged("Enemy1b");
        // RemoveRange(4, 4) drops waypoints 4 to 7, so that path needs at least eight; both
        // enemies, on the long and the short route, are expected to be shooting after the wave.
        shortRoute.GetComponent<Patrol_AI>().path.waypoints.RemoveRange(4, 4);
        // The wave is bracketed at 22 s: nothing at 21.8 s, then panel, warning sound and patrol
        // by 22.3 s, and the panel gone again by 24.3 s.
        Run("wait 21.8");
        Assert.False(Panel("EnemyWavePanel").activeSelf);
        Assert.False(enemy.GetComponent<Patrol_AI>().enabled);
        Run("wait 0.5");
        Assert.True(Panel("EnemyWavePanel").activeSelf);
        Assert.True(Find<GameManager>().warningSound.isPlaying);
        Assert.True(enemy.GetComponent<Patrol_AI>().enabled);
        Run("wait 2");
        Assert.False(Panel("EnemyWavePanel").activeSelf);
        Run("wait 20");
        Assert.True(enemy.GetComponent<Animator>().GetBool("isShooting"));
        Assert.True(shortRoute.GetComponent<Animator>().GetBool("isShooting"));
    }

    [Fact]
    public void EnemyShootsAtThePlayerAfterItsDelay()
    {
        Level(1);
        Transform spawn = Tagged("Enemy1").transform.Find("ShotSpawn");
        // Only parentless objects named Shot count, which is what the Object stub's Instantiate
        // creates.
        int Shots() => Host.SceneObjects.Count(o => o.name == "Shot" && o.transform.parent == null);
        // The first shot falls between 2.8 s and 3.1 s, and only one more comes in the next 4 s.
        Run("wait 2.8");
        Assert.Equal(0, Shots());
        Run("wait 0.3");
        Assert.Equal(1, Shots());
        Run("wait 4");
        Assert.Equal(2, Shots());
        Vector3 toPlayer = (Tagged("Player1").transform.position - spawn.position).normalized;
        // Both vectors have unit length, so a dot product near 1 means the spawn faces straight at
        // the player.
        Assert.Equal(1f, Vector3.Dot(spawn.forward, toPlayer), 3);
    }

    [Fact]
    public void CivilianWalksItsLoopAndRunsWhenWounded()
    {
        Level(1);
        GameObject civilian = Tagged("Civilian");
        Waypoints_Civilians loop = civilian.GetComponent<Civilian_AI>().path;
        NavMeshAgent agent = civilian.GetComponent<NavMeshAgent>();
        List<int> visited = new List<int>();
        // Seventy 0.1 s frames; each records the index of the waypoint matching the agent's
        // destination on x and z, only when it differs from the last, so the list is the order of
        // targets. FindIndex gives -1 if none matches.
        for (int frame = 0; frame < 70; frame++)
        {
            int next = loop.waypoints.FindIndex(w => w.position.x == agent.destination.x && w.position.z == agent.destination.z);
            if (visited.Count == 0 || visited[visited.Count - 1] != next)
            {
                visited.Add(next);
            }
            Run("wait 0.1");
        }
        // A loop of four points: 1, 2, 3, back to 0, then 1.
        Assert.Equal(new[] { 1, 2, 3, 0, 1 }, visited.Take(5));
        // A wounded civilian is expected to run at speed 3 without failing the level.
        Shoot("Civilian");
        Assert.Equal(3f, civilian.GetComponent<NavMeshAgent>().speed);
        Assert.True(civilian.GetComponent<Animator>().GetBool("isRunning"));
        Assert.False(Panel("LevelFailedPanel").activeSelf);
    }

    [Fact]
    public void LevelCompletePaysTheShownReward()
    {
        GameManager game = Level(1);
        Shoot("Head");
        Assert.Equal("1", Text("GameplayPanel", "HeadShots"));
        Shoot("Head1");
        Shoot("Head2");
        // Three headshots end level 1; the complete panel is expected between 3.2 s and 3.7 s
        // after the last.
        Run("wait 3.2");
        Assert.False(Panel("LevelCompletePanel").activeSelf);
        Run("wait 0.5");
        Assert.True(Panel("LevelCompletePanel").activeSelf);
        Assert.False(Panel("GameplayPanel").activeSelf);
        // The shown reward of 130 must equal the coins saved, and Levels records level 1 as done.
        Assert.Equal("130", Text("LevelCompletePanel", "Reward"));
        Assert.Equal("3", Text("LevelCompletePanel", "Bodies"));
        Assert.Equal(130, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Levels"));
        Assert.True(game.levelcompletesound.isPlaying);
    }

    [Fact]
    public void PauseResumeMainmenuRestartNext()
    {
        Level(2);
        Run("click Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Panel("PausePanel").activeSelf);
        Run("click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Panel("GameplayPanel").activeSelf);
        Assert.False(Panel("PausePanel").activeSelf);

        Shoot("Head");
        // Restart after a kill reloads scene 2 with the counter back at 3 and Level_number[1]
        // active, index 1 being level 2.
        Run("click Restart");
        Assert.Equal(2, Host.loadedLevel);
        Assert.Equal(3, Find<GameManager>().enemycounter);
        Assert.True(Find<GameManager>().Level_number[1].activeSelf);

        // Mainmenu shows the loading panel and switches to scene 1 between 2.8 s and 3.2 s.
        Run("click Mainmenu");
        Assert.True(Panel("LoadingPanel").activeSelf);
        Run("wait 2.8");
        Assert.Equal(2, Host.loadedLevel);
        Run("wait 0.4");
        Assert.Equal(1, Host.loadedLevel);
        Assert.True(Panel("MainMenuPanel").activeSelf);

        // 5.5 s is past the five seconds level selection takes to load gameplay; Next then returns
        // to scene 1 straight on level selection.
        Run("level 1");
        Run("wait 5.5");
        Run("click Next");
        Assert.Equal(1, Host.loadedLevel);
        Assert.True(Panel("LevelSelectionPanel").activeSelf);
        Assert.False(Panel("MainMenuPanel").activeSelf);
    }
}
