/*
 * Gameplay rules are checked end to end through the helpers imported from Play. Each test starts a
 * level with Level and acts through Shoot and scripted Run commands for waits, clicks, reloads and
 * weapon switches. It then asserts on PlayerPrefs, UI panels, tagged objects, weapon ammo and
 * GameManager counters.
 */
using UnityEngine;
using Xunit;
using static Play;

public class RuleTests
{
    [Fact]
    public void CompletionPaysOnceSavesTheShownRewardAndLevelsOnlyRise()
    {
        Level(1);
        // Coins and Levels are set after Level(1), so the balance and saved progress the asserts
        // compare against are known.
        PlayerPrefs.SetInt("Coins", 40);
        PlayerPrefs.SetInt("Levels", 5);
        Shoot("Head");
        Shoot("Head1");
        Shoot("Body2");
        Shoot("Body2");
        Run("wait 4");
        Assert.True(Panel("LevelCompletePanel").activeSelf);
        // The expected balance uses the number shown in the panel's Reward text. With a shown 25,
        // Coins must read 65.
        Assert.Equal(40 + int.Parse(Text("LevelCompletePanel", "Reward")), PlayerPrefs.GetInt("Coins"));
        // Completing level 1 must leave the saved value of 5 as it is, because the saved level
        // never goes back down.
        Assert.Equal(5, PlayerPrefs.GetInt("Levels"));

        // The balance is taken after the payout, so a second payment on Resume would show up as a
        // difference.
        int coins = PlayerPrefs.GetInt("Coins");
        Run("click Resume");
        Run("wait 2");
        Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
    }

    // Each enemy of the level killed in turn with head shots: one body, one enemy less and one
    // head shot each, however often it is hit.
    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(8)]
    [InlineData(11)]
    [InlineData(15)]
    [InlineData(19)]
    public void EachEnemyCountsOnceWithTheRifle(int level)
    {
        GameManager game = Level(level);
        var tags = Scenes.EnemyTags(level);
        for (int k = 0; k < tags.Count; k++)
        {
            Shoot("Head" + Scenes.Suffix(tags[k]));
            // The repeated shot hits the same target before the wait, so any double counting would
            // show in the counters below.
            Shoot("Head" + Scenes.Suffix(tags[k]));
            Run("wait 3.1");
            Assert.Null(Tagged(tags[k]));
            Assert.Equal(k + 1, game.bodyCount);
            // With four tags, after the first kill (k = 0) the counter must read 3.
            Assert.Equal(tags.Count - k - 1, game.enemycounter);
            Assert.Equal(k + 1, game.headShots);
        }
    }

    [Theory]
    [InlineData(8)]
    [InlineData(15)]
    public void SniperCountsEachHeadOnce(int level)
    {
        GameManager game = Level(level, "Sniper");
        Shoot("Head");
        Run("reload");
        Shoot("Head1");
        Run("reload");
        // Head1 is hit twice, so two distinct heads must give 2 head shots, not 3.
        Shoot("Head1");
        Assert.Equal(2, game.headShots);
    }

    [Fact]
    public void EmptyMagazineOrReserveDoesNothing()
    {
        Level(1);
        Raycast_Shooting rifle = Find<Raycast_Shooting>();
        rifle.currentBullets = 0;
        // An empty magazine must leave health at 10, the reserve at 300 and no clip played.
        Shoot("Body");
        Assert.Equal(10, Health_AI.currentHealth);
        Assert.Equal(300f, rifle.totalBullets);
        Assert.Null(rifle.GetComponent<AudioSource>().lastClip);
        rifle.totalBullets = 0;
        Run("reload");
        Assert.Equal(0f, rifle.currentBullets);

        Run("switch");
        SniperShooting sniper = Find<SniperShooting>();
        Shoot("Body1");
        Shoot("Body2");
        Assert.Equal(10, Health_AI2.currentHealth);
        Assert.Equal(5f, sniper.totalBullets);
        sniper.totalBullets = 0;
        Run("reload");
        Assert.Equal(0f, sniper.currentBullets);
    }

    [Fact]
    public void PauseFreezesInvokesAndTheButtonsRestoreTime()
    {
        Level(1);
        Shoot("Head");
        Run("click Pause");
        // A five-second wait while paused must not trigger the removal that 3.1 unpaused seconds
        // then complete.
        Run("wait 5");
        Assert.NotNull(Tagged("Enemy1"));
        Run("click Resume");
        Run("wait 3.1");
        Assert.Null(Tagged("Enemy1"));

        Run("click Pause");
        Run("click Restart");
        // Restart from the pause menu must bring timeScale back to 1.
        Assert.Equal(1f, Time.timeScale);
        Run("click Pause");
        Run("click Mainmenu");
        Run("wait 3.2");
        Assert.Equal(1, Host.loadedLevel);
    }

    [Fact]
    public void LastWaveWarningHidesAndPatrolShootsOnlyAfterItsRoute()
    {
        Level(19);
        // Enemy13 is fetched at the start so the same object can be checked after the waits.
        GameObject enemy = Tagged("Enemy13");
        Run("wait 77.3");
        Assert.True(Panel("EnemyWavePanel").activeSelf);
        Run("wait 2");
        Assert.False(Panel("EnemyWavePanel").activeSelf);
        Animator animator = enemy.GetComponent<Animator>();
        Assert.True(animator.GetBool("isRunning"));
        Assert.False(animator.GetBool("isShooting"));
        Run("wait 10");
        Assert.True(animator.GetBool("isShooting"));
        Vector3 toPlayer = Tagged("Player1").transform.position - enemy.transform.position;
        // A dot product above 0.99 means the enemy faces the player within about 8 degrees.
        Assert.True(Vector3.Dot(enemy.transform.forward, toPlayer.normalized) > 0.99f);
    }

    [Fact]
    public void KillingACivilianFailsTheLevel()
    {
        GameManager game = Level(1);
        Shoot("Civilian");
        // Two shots at the civilian must be enough to fail the level.
        Shoot("Civilian");
        Assert.True(Panel("LevelFailedPanel").activeSelf);
        Assert.False(Panel("GameplayPanel").activeSelf);
        Assert.True(game.levefailedsound.isPlaying);
    }

    [Fact]
    public void EnemyHealthStartsFullOnEachLevel()
    {
        Level(1);
        Shoot("Head");
        Run("click Restart");
        Shoot("Body");
        // The counters after the restart show that enemies start afresh rather than keeping damage
        // from before.
        Assert.Equal(3, Find<GameManager>().enemycounter);
        Shoot("Body");
        Assert.Equal(2, Find<GameManager>().enemycounter);
    }
}
