/*
 * Drives the hunting scene through the shared Game harness. Each test starts a level with Hunt, or
 * the menu with Start, and feeds text commands to Do. It then checks the one-line scene listing
 * that Do returns, along with objects from Find, saved PlayerPrefs values, Time.timeScale and
 * Printed output. The "wait" values are chosen to land just before or just after a timed change.
 */
using UnityEngine;
using Xunit;

public class HuntTests : Game
{
    [Fact]
    public void LevelSetupShowsTheChosenGunTheLevelAndItsFriends()
    {
        // With gun 2, level 4 opens in scene 2 with six bullets, the intro panel and a blank timer
        // text.
        Assert.StartsWith("[scene 2] Bullets 6 | Timer  | GunIcon2 | IntroPanel", Hunt(4, gun: 2));
        Assert.True(Find("Gun2").activeSelf && Find("Level4").activeSelf && Find("Friend1").activeSelf);
        Assert.False(Find("Gun0").activeSelf || Find("Level3").activeSelf || Find("Friend").activeSelf);
        // Entering a level directly leaves Unlocklevels at 1; the winning tests show that only a
        // win raises it.
        Assert.Equal(1, PlayerPrefs.GetInt("Unlocklevels"));
        // Pressing ok on the intro opens the first instructions page with the level's own text.
        Assert.Contains("Instructions1 | Pages | Page4 Level 4: find your friend, then shoot the pigeons, spare the stags | Skip", Do("ok"));
        // Level 4 shows 01:27 once armed, while level 1 runs out after about a minute, so the time
        // limit is set per level.
        Assert.Contains("Timer 01:27", Armed());
        Hunt(2);
        // Level 2 has no friend, and its instructions open on Instructions2 rather than
        // Instructions1.
        Assert.Contains("Instructions | Instructions2 | Pages | Page2 Level 2:", Do("ok"));
        Assert.False(Find("Friend").activeSelf || Find("Friend1").activeSelf);
    }

    [Fact]
    public void SkipFadesAndLevelOneShowsJoystickHintsForFiveSeconds()
    {
        Hunt(1);
        // Skip right after ok starts a fade, with Controls and Paused already showing.
        Assert.Contains("| Instructions | Fade | Controls | Paused", Do("ok", "Skip"));
        // The fade lasts between 6.9 and 7.0 seconds after Skip, and only then do the level 1
        // joystick and look hints appear.
        Assert.Contains("| Instructions | Fade |", Do("wait 6.9"));
        Assert.Contains("| Instructions | Controls | JoystickHint | LookHint | Paused", Do("wait 0.1"));
        // Five more seconds remove both hints.
        Assert.Contains("| Instructions | Controls | Paused", Do("wait 5"));
    }

    [Fact]
    public void Skip1GivesTheGunThenStartsTheCountdown()
    {
        Hunt(1);
        Do("ok", "move Player 0 0 9");
        // Skip1 fades for 2 seconds before the gun view and the zoom and shooting buttons appear.
        Assert.Contains("| Fade | Controls | Paused", Do("Skip1", "wait 1.9"));
        Assert.Contains("| Fade | GunView | Controls | Zoom | Shooting | Paused", Do("wait 0.1"));
        // The player's movement components are enabled again here, unlike after a friend stops
        // him.
        Assert.True(Find("Player").GetComponent<CharacterController>().enabled && Find("Player").GetComponent<FPSController>().enabled);
        // Counting from Skip1, the timer is still blank at 6.9 seconds (1.9 + 0.1 + 4.9). The fade
        // has gone by 7.1 seconds, and then the countdown shows 00:59.
        Assert.Contains("Timer  |", Do("wait 4.9"));
        Assert.DoesNotContain("Fade", Do("wait 0.2"));
        Assert.Contains("Timer 00:59", Do(""));
        Hunt(6);
        // Level 6's armed listing has no Zoom between Controls and Shooting.
        Assert.Contains("GunView | Controls | Shooting | Paused", Do("ok", "Skip1", "wait 2"));
    }

    [Fact]
    public void CountdownRunsOutIntoTimeUpAndTheFailPanel()
    {
        Hunt(1);
        // At 8.5 seconds after Skip1, the countdown has run about 1.5 seconds of its minute, so it
        // reads 00:58.
        Assert.Contains("Timer 00:58", Do("ok", "Skip1", "wait 8.5"));
        // After 58.6 more seconds, about 60.1 seconds into the countdown, it reads 00:00 and
        // TimeUp shows.
        Assert.Matches("Timer 00:00 .* TimeUp", Do("wait 58.6"));
        // The fail panel and its ad follow 3.1 seconds later, while time still runs at full speed.
        Assert.Contains("GunView | FailPanel | Home | Restart", Do("wait 3.1"));
        Assert.Contains("ad: level fail", Printed);
        Assert.Equal(1, Time.timeScale);
        // Only two seconds after that is timeScale driven close to zero.
        Do("wait 2");
        Assert.True(Time.timeScale < 0.001f);
    }

    [Fact]
    public void ShootingSpendsABulletKillsTheAnimalAndSetsTheDeerRunning()
    {
        Hunt(1);
        Assert.Contains("Bullets 5", Armed());
        // One shot spends a bullet and removes Stag1.1, and the other stag, Stag1.2, switches to
        // the run clip at speed 3.
        Assert.Contains("Bullets 4", Do("aim Stag1.1", "Shooting"));
        Assert.Null(Find("Stag1.1"));
        Assert.EndsWith("clip run speed 3", Do("show Stag1.2"));
        Do("Zoom");
        Assert.Contains("scope: zoomed in", Printed);
    }

    [Fact]
    public void WithNoBulletsLeftShootingDoesNothingAndTheLevelFails()
    {
        Hunt(7);
        Armed();
        // Shots at the intro camera hit no animal but still spend bullets.
        Assert.Contains("Bullets 1", Do("aim IntroCamera", "Shooting", "Shooting", "Shooting"));
        // Firing the last bullet leaves the timer running in its 01:5x range.
        Assert.Contains("Bullets 0 | Timer 01:5", Do("Shooting"));
        // With no bullets left, a shot only shows NoBullets, the stag survives, and the fail panel
        // appears within three seconds.
        Assert.Contains("NoBullets", Do("aim Stag7.2", "Shooting"));
        Assert.NotNull(Find("Stag7.2"));
        Assert.Contains("FailPanel", Do("wait 3"));
    }

    [Fact]
    public void KillingTheWrongAnimalFailsOnlyWhereTheLevelSaysSo()
    {
        Hunt(3);
        Armed();
        // Level 3 fails at once on a dead pigeon and level 2 on a dead stag, while level 7 has not
        // failed a second after a dead pigeon.
        Assert.Contains("FailPanel", Do("aim Pigeon3.1", "Shooting", "wait 0.1"));
        Hunt(2);
        Armed();
        Assert.Contains("FailPanel", Do("aim Stag2.1", "Shooting", "wait 0.1"));
        Hunt(7);
        Armed();
        Assert.DoesNotContain("FailPanel", Do("aim Pigeon7.1", "Shooting", "wait 1"));
    }

    [Fact]
    public void WinningTheHighestLevelUnlocksTheNextAndScores()
    {
        // Starting from 300, clearing the three level 1 stags shows 400 on the level panel, so a
        // win adds 100. Level 2 opening while level 3 stays locked shows Unlocklevels rising from
        // 1 to 2.
        PlayerPrefs.SetInt("Winscore", 300);
        Hunt(1);
        Armed();
        Assert.Contains("LevelClear", Do("aim Stag1.1", "Shooting", "aim Stag1.2", "Shooting", "aim Stag1.3", "Shooting", "wait 0.1"));
        Assert.Contains("WinPanel | Home | Next", Do("wait 4"));
        Assert.Contains("ad: level clear", Printed);
        // The win panel leaves time nearly stopped.
        Assert.True(Time.timeScale < 0.001f);
        Assert.Contains("Score 400 | LevelPanel | Level1 | Level2 | Level3 locked", Do("Next"));
        Assert.Contains("ad: level selection", Printed);
    }

    [Fact]
    public void WinningALowerLevelOrTheLastUnlocksNothingMore()
    {
        // With Unlocklevels already 10, winning level 10 or level 3 leaves it at 10.
        PlayerPrefs.SetInt("Unlocklevels", 10);
        Hunt(10);
        Armed();
        Assert.Contains("LevelClear", Do("aim Pigeon10.1", "Shooting", "aim Pigeon10.2", "Shooting", "aim Pigeon10.3", "Shooting", "aim Pigeon10.4", "Shooting", "wait 0.1"));
        Assert.Equal(10, PlayerPrefs.GetInt("Unlocklevels"));
        Hunt(3);
        Armed();
        Do("aim Stag3.1", "Shooting", "aim Stag3.2", "Shooting", "aim Stag3.3", "Shooting", "wait 0.1");
        Assert.Equal(10, PlayerPrefs.GetInt("Unlocklevels"));
        // Winscore was never set in this test, so two wins of 100 each give 200.
        Assert.Equal(200, PlayerPrefs.GetInt("Winscore"));
    }

    [Fact]
    public void PausedHidesTheControlsAndSlowsTimeUntilResume()
    {
        Hunt(1);
        Do("ok");
        // Paused hides the controls at once, and the pause panel and its ad show on the next
        // command.
        Assert.DoesNotContain("Controls", Do("Paused"));
        Assert.Contains("PausePanel | Resume", Do(""));
        Assert.Contains("ad: pause", Printed);
        Assert.True(Time.timeScale < 0.001f);
        // Resume brings the controls back, hides the panel and sets timeScale back to 1.
        Assert.Contains("| Controls | Paused", Do("Resume"));
        Assert.DoesNotContain("PausePanel", Do(""));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HomeRestartAndTheLinksOfTheHunt()
    {
        Hunt(3);
        Assert.Contains("Bullets 4", Do("aim Stag3.1", "Shooting"));
        // Restart reloads the level, so the killed Stag3.1 is back and the count returns to 5.
        Assert.Contains("Bullets 5", Do("Restart"));
        Assert.NotNull(Find("Stag3.1"));
        Do("RateUs", "Rewarded");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.safarianimalhunter", Printed);
        Assert.Contains("ad: rewarded", Printed);
        // Home goes to scene 1 on the loading panel with a main menu ad.
        Assert.StartsWith("[scene 1] Score 0 | LoadingPanel", Do("Home"));
        Assert.Contains("ad: main menu", Printed);
    }

    [Fact]
    public void MusicMutedInTheMenuStaysMutedInTheHunt()
    {
        Start(1);
        // Music muted in the menu before picking level 1 is still muted in the hunt's pause
        // listing.
        Assert.StartsWith("[scene 2]", Do("MusicOff", "level 1", "wait 2"));
        Assert.EndsWith("[music muted]", Do("Paused"));
    }
}
