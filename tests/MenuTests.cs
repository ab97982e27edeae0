/*
 * Drives the splash and the main menu through the same command harness. Start picks the scene, and
 * Do feeds clicks and waits and returns the listing. PlayerPrefs keys such as Unlocklevels,
 * Winscore, isloading, isnext, buybtnN and Usecar set up or check saved state. One test instead
 * runs the built program as a child process and feeds it commands on standard input.
 */
using System.Diagnostics;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void SplashFillsTheBarThenOpensTheMenu()
    {
        // The splash shows only its loading panel for 5.8 seconds, a half-full bar at 11 seconds,
        // and the scene 1 menu by 16.1 seconds.
        Start(0);
        Assert.Equal("[scene 0] LoadingPanel", Do("wait 5.8"));
        Assert.Equal("[scene 0] LoadingBar | Frame | Fill 0.50", Do("wait 5.2"));
        Assert.StartsWith("[scene 1] Score 0 | MainPanel", Do("wait 5.1"));
    }

    [Fact]
    public void MenuUnlocksLevelsUpToUnlocklevelsAndShowsTheScore()
    {
        // With Unlocklevels at 3, levels 1 to 3 are open and levels 4 to 10 are locked, and the
        // score shown is Winscore.
        PlayerPrefs.SetInt("Unlocklevels", 3);
        PlayerPrefs.SetInt("Winscore", 700);
        Start(1);
        string levels = Do("Play", "UseCar");
        Assert.Contains("Score 700 | LevelPanel | Level1 | Level2 | Level3 | Level4 locked", levels);
        Assert.Contains("Level10 locked", levels);
    }

    [Fact]
    public void BackFromTheHuntWithHomeShowsLoadingAndAnAdThenTheMainMenu()
    {
        // With isloading at 1, the menu opens on the loading panel with an interstitial ad, then
        // switches to the main panel between 4.9 and 5.1 seconds.
        PlayerPrefs.SetInt("isloading", 1);
        Start(1);
        Assert.Equal("[scene 1] Score 0 | LoadingPanel [music on]", Do("wait 4.9"));
        Assert.Contains("ad: interstitial", Printed);
        Assert.Contains("| MainPanel | Play", Do("wait 0.2"));
    }

    [Fact]
    public void BackFromTheHuntWithNextShowsTheLevelPanel()
    {
        // With isnext at 1, the menu opens straight on the level panel.
        PlayerPrefs.SetInt("isnext", 1);
        Start(1);
        Assert.StartsWith("[scene 1] Score 0 | LevelPanel | Level1", Do("wait 1"));
    }

    [Fact]
    public void PlayOpensTheGunChoiceWhereNextAndPrevStopAtTheEnds()
    {
        Start(1);
        // Prev on the first gun stays on Gun0, which shows no price or Buy.
        Assert.Contains("GunPanel | Gun0 | UseCar | Prev", Do("Play", "Prev"));
        // Gun1 costs 1000 and Gun2 costs 2000, and a further Next past Gun2 stays on Gun2.
        Assert.Contains("Gun1 | Price 1000 | UseCar | Buy", Do("Next"));
        Assert.Contains("Gun2 | Price 2000 | UseCar | Buy", Do("Next", "Next"));
        // Once buybtn2 is set with the panel open, Gun2 shows as owned within 0.1 seconds, so the
        // panel rechecks the saved flag while it is shown.
        PlayerPrefs.SetInt("buybtn2", 1);
        Assert.Contains("Gun2 | UseCar | Prev", Do("wait 0.1"));
    }

    [Fact]
    public void BuySpendsTheScoreOrPrintsThatItIsTooLittle()
    {
        PlayerPrefs.SetInt("Winscore", 2500);
        Start(1);
        // Buying Gun1 from 2500 leaves 1500 and saves buybtn1. Gun2 then costs more than is left,
        // so the score and buybtn2 stay unchanged and a message is printed instead.
        Assert.Contains("Score 1500 | GunPanel | Gun1 | UseCar | Prev", Do("Play", "Next", "Buy"));
        Assert.Equal(1, PlayerPrefs.GetInt("buybtn1"));
        Assert.Contains("Score 1500 | GunPanel | Gun2 | Price 2000 | UseCar | Buy", Do("Next", "Buy"));
        Assert.Equal(0, PlayerPrefs.GetInt("buybtn2"));
        Assert.Contains("Paisekamhaom", Printed);
    }

    [Fact]
    public void UseCarSavesTheGunAndBackLevelselectReturns()
    {
        Start(1);
        // UseCar on the third gun saves 2 in Usecar and moves on to levels, and BackLevelselect
        // returns to that same gun.
        Assert.Contains("LevelPanel | Level1", Do("Play", "Next", "Next", "UseCar"));
        Assert.Equal(2, PlayerPrefs.GetInt("Usecar"));
        Assert.Contains("GunPanel | Gun2", Do("BackLevelselect"));
    }

    [Fact]
    public void OnlyAnUnlockedLevelButtonOpensTheHunt()
    {
        Start(1);
        Do("Play", "UseCar");
        // The locked level 2 button does nothing for three seconds and prints no ad.
        Assert.Contains("LevelPanel", Do("level 2", "wait 3"));
        Assert.DoesNotContain("ad:", Printed);
        // Level 1 shows loading and an interstitial, and opens scene 2 two seconds later with its
        // number stored in MenuManager.levelselectionnumber.
        Assert.Equal("[scene 1] Score 0 | LoadingPanel [music on]", Do("level 1", "wait 1.9"));
        Assert.Contains("ad: interstitial", Printed);
        Assert.StartsWith("[scene 2]", Do("wait 0.1"));
        Assert.Equal(1, MenuManager.levelselectionnumber);
    }

    [Fact]
    public void SoundAndMusicSwapTheirIconsAndMusicIsSaved()
    {
        Start(1);
        // Each sound or music button swaps to its opposite. Only muting music changes the marker,
        // and it saves 2 in Musiconff.
        Assert.EndsWith("SettingsPanel | SoundOn | MusicOff | Backtruckselect [music on]", Do("SoundSetting", "SoundOff"));
        Assert.EndsWith("SettingsPanel | SoundOff | MusicOn | Backtruckselect [music muted]", Do("SoundOn", "MusicOff"));
        Assert.Equal(2, PlayerPrefs.GetInt("Musiconff"));
        Assert.EndsWith("MusicOff | Backtruckselect [music on]", Do("MusicOn"));
    }

    [Fact]
    public void SettingsGoesBackToTheMainMenuWithAnAd()
    {
        Start(1);
        Assert.Contains("| SettingsPanel |", Do("SoundSetting"));
        // Leaving settings returns to the main panel and prints an interstitial ad.
        Assert.Contains("| MainPanel |", Do("Backtruckselect"));
        Assert.Contains("ad: interstitial", Printed);
    }

    [Fact]
    public void QuitShowsTheExitAdOnlyAfterCross()
    {
        Start(1);
        // Opening the quit panel prints no exit ad; the ad appears only after Cross is pressed and
        // the panel is opened again.
        Assert.Contains("QuitPanel | Tick | Cross", Do("QuitSetting"));
        Assert.DoesNotContain("ad: exit", Printed);
        Assert.Contains("MainPanel", Do("Cross"));
        Do("QuitSetting");
        Assert.Contains("ad: exit", Printed);
    }

    [Fact]
    public void TickEndsTheProgram()
    {
        // This test runs in its own process because Tick ends the program. The 17-second wait
        // clears the splash, and the absence of GunPanel shows that the Play after Tick was never
        // handled.
        var run = Process.Start(new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true });
        run.StandardInput.Write("wait 17\nQuitSetting\nTick\nPlay\n");
        run.StandardInput.Close();
        string output = run.StandardOutput.ReadToEnd();
        // The child process gets ten seconds to exit.
        Assert.True(run.WaitForExit(10000));
        Assert.Contains("QuitPanel", output);
        Assert.DoesNotContain("GunPanel", output);
    }

    [Fact]
    public void LinksOpenTheirAddressesAndRewardedAsksForAnAd()
    {
        Start(1);
        // Each link button prints the address it opens, and Rewarded prints a rewarded ad request.
        Do("RateUs", "MoreGames", "Privcypolicy", "Rewarded");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.safarianimalhunter", Printed);
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", Printed);
        Assert.Contains("open https://studio.example/", Printed);
        Assert.Contains("ad: rewarded", Printed);
    }
}
