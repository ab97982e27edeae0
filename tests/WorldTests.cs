/*
 * Checks how deer, pigeons, ducks, the intro camera and friends move and react over time in the
 * hunt. Way gives the unit direction from one found object to another, child waypoints included by
 * path. Facing asserts that a forward vector lies within 0.01 of that direction. Positions, clips
 * and speeds are read from the listing that "show" returns.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Game
{
    static Vector3 Way(string from, string to) => (Find(to).transform.position - Find(from).transform.position).normalized;

    static void Facing(Vector3 expected, Transform t) => Assert.True(Vector3.Distance(expected, t.forward) < 0.01f, $"faces {t.forward}");

    [Fact]
    public void DeerWalkIdleFifteenSecondsWalkOnAndRunWhenShotAt()
    {
        Hunt(1);
        // Stag1.2 starts at z 28 with no clip at speed 1, and by 4.1 seconds it has walked to z 26
        // and is eating.
        Assert.Equal("Stag1.2 (0.0, 0.0, 28.0) active clip  speed 1", Do("wait 2", "show Stag1.2"));
        Assert.Equal("Stag1.2 (0.0, 0.0, 26.0) active clip eat speed 0", Do("wait 2.1", "show Stag1.2"));
        Assert.EndsWith("clip idle speed 0", Do("show Stag1.1"));
        // It eats until between 18.8 and 19.1 seconds, about fifteen seconds, then walks on facing
        // its first waypoint.
        Assert.EndsWith("clip eat speed 0", Do("wait 14.7", "show Stag1.2"));
        Assert.EndsWith("clip walk speed 1", Do("wait 0.3", "show Stag1.2"));
        Facing(Way("Stag1.2", "Stag1.2/wp1"), Find("Stag1.2").transform);
        // Any shot makes it run at speed 3, and five seconds later it stands at (5, 0, 35).
        Assert.EndsWith("clip run speed 3", Do("aim IntroCamera", "Shooting", "show Stag1.2"));
        Assert.StartsWith("Stag1.2 (5.0, 0.0, 35.0)", Do("wait 5", "show Stag1.2"));
    }

    [Fact]
    public void PigeonsFlyTheirWaypointsInALoopFacingWhereTheyGo()
    {
        Hunt(1);
        // Pigeon1.1 first flies along +x, then turns toward wp2 after four seconds and back toward
        // wp1 after ten, so its route loops.
        Assert.StartsWith("Pigeon1.1 (-13.", Do("wait 1", "show Pigeon1.1"));
        Facing(new Vector3(1, 0, 0), Find("Pigeon1.1").transform);
        Do("wait 3");
        Facing(Way("Pigeon1.1", "Pigeon1.1/wp2"), Find("Pigeon1.1").transform);
        Do("wait 6");
        Facing(Way("Pigeon1.1", "Pigeon1.1/wp1"), Find("Pigeon1.1").transform);
    }

    [Fact]
    public void IntroCameraGlidesToANewPointEveryFiveSecondsAndOkEndsIt()
    {
        Hunt(1);
        var camera = Find("IntroCamera").transform;
        // The camera reaches the next CamPoint every five seconds while facing Levels, and it is
        // still at CamPoint5 at 29.9 seconds.
        Do("wait 4.9");
        Assert.True(Vector3.Distance(camera.position, Find("CamPoint2").transform.position) < 0.5f);
        Facing(Way("IntroCamera", "Levels"), camera);
        Do("wait 5");
        Assert.True(Vector3.Distance(camera.position, Find("CamPoint3").transform.position) < 0.5f);
        Do("wait 20");
        Assert.True(Vector3.Distance(camera.position, Find("CamPoint5").transform.position) < 0.5f);
        // ok ends the intro, swapping the intro camera for the player camera, instructions and
        // controls.
        Assert.DoesNotContain("IntroPanel", Do("ok"));
        Assert.True(Find("PlayerCamera").activeSelf && Find("Instructions").activeSelf && Find("Controls").activeSelf);
        Assert.False(Find("IntroCamera").activeSelf);
    }

    [Fact]
    public void ADuckInTheWaterFreezesSplashesDiesAndLetsTheCountdownRun()
    {
        Hunt(1);
        // A duck dropped at the water spot freezes every rigidbody axis, dies, spawns a splash
        // where it lies, and is gone a second later, while the countdown starts.
        Assert.Contains("Timer  |", Do("move Duck1 0 -1 60"));
        Assert.Equal(RigidbodyConstraints.FreezeAll, Find("Duck1").GetComponent<Rigidbody>().constraints);
        Assert.EndsWith("clip groundedDeath speed ", Do("show Duck1"));
        Assert.StartsWith("Splash(Clone) (0.0, -1.0, 60.0) active", Do("show Splash(Clone)"));
        Assert.Contains("Timer 00:59", Do("wait 1"));
        Assert.Equal("no object Duck1", Do("show Duck1"));
    }

    [Fact]
    public void ADuckOnTheGroundDiesAndOtherBodiesAreLeftAlone()
    {
        Hunt(1);
        // On dry ground the duck still dies but makes no splash. A pigeon at the water spot and a
        // stag elsewhere keep their constraints and clip.
        Assert.EndsWith("clip groundedDeath speed ", Do("move Duck2 3 -1 3", "show Duck2"));
        Do("move Pigeon1.1 0 -1 60", "move Stag1.3 9 -1 9", "wait 1");
        Assert.Equal("no object Duck2", Do("show Duck2"));
        Assert.Equal(RigidbodyConstraints.None, Find("Pigeon1.1").GetComponent<Rigidbody>().constraints);
        Assert.Null(Find("Splash(Clone)"));
        Assert.EndsWith("clip  speed 1", Do("show Stag1.3"));
    }

    [Fact]
    public void FriendsFaceThePlayerAndStopHimToGiveTheInstructions()
    {
        Hunt(1);
        // At (6, 3, 16) the friend turns along (1, 0, 1) and Instructions1 opens.
        Do("ok", "move Player 6 3 16");
        Facing(new Vector3(1, 0, 1).normalized, Find("Friend").transform);
        Assert.Contains("| Instructions | Instructions1 |", Do(""));
        // At (0, 0, 9) the level 1 page shows, and the player's movement components are disabled.
        Assert.Contains("| Instructions2 | Pages | Page1 Level 1: take the gun", Do("move Player 0 0 9"));
        Assert.False(Find("Player").GetComponent<CharacterController>().enabled || Find("Player").GetComponent<FPSController>().enabled);
    }
}
