/*
 * Checks the main menu scene. Each test starts from Fresh, which empties saved preferences, seeds
 * PlayerPrefs where it needs to and runs Commands.Start so the menu reads them. Buttons are
 * pressed by name with click commands, and results are read from panels, saved keys and MainMenu's
 * static fields. Saved keys are Coins, Levels, Rifel for the chosen rifle index and Rifel0 to
 * Rifel2 marking a rifle as owned.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    /// <summary>
    /// The lock for a rifle index is that child of lockedimg; active means still locked.
    /// </summary>
    static bool Locked(MainMenu menu, int child)
    {
        return menu.lockedimg.transform.GetChild(child).gameObject.activeSelf;
    }

    [Fact]
    public void MenuStartShowsWhatIsSaved()
    {
        // Saves rifle index 2 as chosen and owned, level 3 as reached and 500 coins, and asks for
        // level selection to open at once.
        Fresh();
        PlayerPrefs.SetInt("Rifel", 2);
        PlayerPrefs.SetInt("Rifel2", 1);
        PlayerPrefs.SetInt("Levels", 3);
        PlayerPrefs.SetInt("Coins", 500);
        GameManager.isLevelSelection = true;
        Commands.Start();
        MainMenu menu = Find<MainMenu>();

        // Start is expected to save the first rifle as owned.
        Assert.Equal(1, PlayerPrefs.GetInt("Rifel0"));
        Assert.True(menu.selectbtn.activeSelf);
        Assert.False(menu.buybtn.activeSelf);
        // Owned index 2 shows no lock, index 3 keeps its lock.
        Assert.False(Locked(menu, 2));
        Assert.True(Locked(menu, 3));
        // With Levels at 3, level buttons 0 to 3 open and 4 stays shut, and the level list scrolls
        // to 0.15.
        Assert.True(menu.levels[3].GetComponent<Button>().interactable);
        Assert.False(menu.levels[4].GetComponent<Button>().interactable);
        Assert.Equal(0.15f, menu.levelChange.horizontalNormalizedPosition, 3);
        Assert.Same(menu.Sound[0], menu.soundButton.GetComponent<Image>().sprite);
        Assert.True(Panel("LevelSelectionPanel").activeSelf);
        Assert.False(Panel("MainMenuPanel").activeSelf);
        // Coins changed after Start reach the coin bar within one 0.1 s frame, so the bar is
        // refreshed while running, not only at start.
        PlayerPrefs.SetInt("Coins", 700);
        Run("wait 0.1");
        Assert.Equal("700", Text("CoinBar", "Coins"));
    }

    [Fact]
    public void MenuAfterTheLastLevelOpensEveryLevel()
    {
        Fresh();
        // Levels 20 is expected to open every level button.
        PlayerPrefs.SetInt("Levels", 20);
        GameManager.isLevelSelection = true;
        Commands.Start();
        MainMenu menu = Find<MainMenu>();

        Assert.True(Panel("LevelSelectionPanel").activeSelf);
        Assert.All(menu.levels, level => Assert.True(level.GetComponent<Button>().interactable));
    }

    [Fact]
    public void MenuButtonsSwitchPanels()
    {
        Menu();
        Run("click Play");
        Assert.True(Panel("WeaponSelectionPanel").activeSelf);
        Assert.False(Panel("MainMenuPanel").activeSelf);
        Run("click Rifle");
        Assert.True(Panel("RifleSelectionPanel").activeSelf);
        Run("click Back1");
        Assert.False(Panel("RifleSelectionPanel").activeSelf);
        // Sniper has no shop: it sets rifle_code 5 and goes straight to level selection.
        Run("click Sniper");
        Assert.True(Panel("LevelSelectionPanel").activeSelf);
        Assert.False(Panel("WeaponSelectionPanel").activeSelf);
        Assert.Equal(5, MainMenu.rifle_code);
        Run("click Back2");
        Assert.False(Panel("LevelSelectionPanel").activeSelf);
        Run("click Back");
        Assert.True(Panel("MainMenuPanel").activeSelf);
        Assert.False(Panel("WeaponSelectionPanel").activeSelf);
    }

    [Fact]
    public void RifleShopBuysAndSelects()
    {
        MainMenu menu = Menu();
        PlayerPrefs.SetInt("Coins", 2500);
        Run("click Play");
        Run("click Rifle");
        // Rifle3 is index 2 throughout: price 2000, gun detail child 2 and lock 2.
        Run("click Rifle3");
        Assert.Equal("2000", Text("RifleSelectionPanel", "Price"));
        Assert.True(menu.rifle3.activeSelf && !menu.rifle1.activeSelf);
        Assert.True(menu.gunDetail.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(menu.gunDetail.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(menu.buybtn.activeSelf && !menu.selectbtn.activeSelf);
        Assert.True(Locked(menu, 2));

        // 2500 - 2000 leaves 500; the lock goes and Select replaces Buy.
        Run("click Buy");
        Assert.Equal(1, PlayerPrefs.GetInt("Rifel2"));
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));
        Assert.False(Locked(menu, 2));
        Assert.True(menu.selectbtn.activeSelf && !menu.buybtn.activeSelf);

        // Select saves index 2 and sets rifle_code 3, one above the index, then opens level
        // selection.
        Run("click Select");
        Assert.Equal(2, PlayerPrefs.GetInt("Rifel"));
        Assert.Equal(3, MainMenu.rifle_code);
        Assert.True(Panel("LevelSelectionPanel").activeSelf);
    }

    [Fact]
    public void BuyWithTooFewCoinsOpensTheDealAndSavesNothing()
    {
        Menu();
        // 999 coins are too few for Rifle2, index 1; the deal panel opens instead and neither
        // coins nor Rifel1 change.
        PlayerPrefs.SetInt("Coins", 999);
        Run("click Play");
        Run("click Rifle");
        Run("click Rifle2");
        Run("click Buy");
        Assert.True(Panel("DealPanel").activeSelf);
        Assert.False(Panel("RifleSelectionPanel").activeSelf);
        Assert.Equal(999, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Rifel1"));
        Run("click Dealback");
        Assert.False(Panel("DealPanel").activeSelf);
        Assert.True(Panel("RifleSelectionPanel").activeSelf);
    }

    [Fact]
    public void SoundSwitchPausesAllAudio()
    {
        MainMenu menu = Menu();
        Run("click Play");
        Assert.True(menu.buttonsound.isPlaying);
        // The switch pauses the listener, which the AudioSource stub reports as not playing, and
        // swaps the button sprite; a second press undoes both.
        Run("click soundOnOff");
        Assert.True(AudioListener.pause);
        Assert.False(menu.buttonsound.isPlaying);
        Assert.Same(menu.Sound[1], menu.soundButton.GetComponent<Image>().sprite);
        Run("click soundOnOff");
        Assert.False(AudioListener.pause);
        Assert.Same(menu.Sound[0], menu.soundButton.GetComponent<Image>().sprite);
    }

    [Fact]
    public void QuitPanelAndRating()
    {
        Menu();
        Run("click Quit");
        Assert.True(Panel("QuitPanel").activeSelf);
        Assert.False(Panel("MainMenuPanel").activeSelf);
        Run("click No");
        Assert.False(Panel("QuitPanel").activeSelf);
        Assert.True(Panel("MainMenuPanel").activeSelf);

        // Console output is captured around the click to find the printed OpenURL line with the
        // store address, and the console is restored straight after.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        Run("click RateUs");
        Console.SetOut(console);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", printed.ToString());

        // Yes on the quit panel sets Host.quit.
        Run("click Quit");
        Run("click Yes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void LevelSelectLoadsGameplayFiveSecondsLater()
    {
        Menu();
        // After Fresh only level 1 is open, so level 3 does nothing; with Levels 2 and a new Start
        // it loads.
        Run("level 3");
        Assert.False(Panel("LoadingPanel").activeSelf);
        PlayerPrefs.SetInt("Levels", 2);
        Commands.Start();
        Run("level 3");
        Assert.Equal(3, MainMenu.currentlevel);
        // Level 3 is expected to set currentCash to 300.
        Assert.Equal(300, MainMenu.currentCash);
        Assert.True(Panel("LoadingPanel").activeSelf);
        // Gameplay, scene 2, loads between 4.7 s and 5.2 s.
        Run("wait 4.7");
        Assert.Equal(1, Host.loadedLevel);
        Run("wait 0.5");
        Assert.Equal(2, Host.loadedLevel);
        Assert.NotNull(Find<GameManager>());
    }
}
