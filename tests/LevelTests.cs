/*
 * Checks the level scene by driving the host's frames: a chosen level is set up from the per-level
 * arrays Host.Level builds, its countdown kills the player and stops at zero, the car loops its
 * waypoints, and the marker tracks the player. The last test turns to the store's shown weapon.
 * Tests run one at a time because the engine's scene, prefs and time are static.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
    [Fact]
    public void ChosenLevelIsSetUp()
    {
        ExtraWork level = Play.Level(2);
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 21).Where(i => level.AllLevels[i].activeSelf));
        Assert.Null(level.PlayerPositions[2].transform.parent);
        Assert.NotNull(level.PlayerPositions[3].transform.parent);
        Assert.Equal(level.PlayerPositions[2].transform.position, level.FPSPlayerInstance.transform.position);
        // Level 2 has 5 + 2 × 2 = 9 zombies and 60 + 5 × 2 = 70 seconds, of which the frames
        // already run have used at most 0.2.
        Assert.Equal(9, level.FPSPlayerInstance.TotalEnemies);
        Assert.Equal("9", level.LevelEnemieText.text);
        Assert.InRange(level.TimeScriptInstance.totalTime, 69.8f, 70);
    }

    [Fact]
    public void TimerCountsDownInMinutesAndSeconds()
    {
        ExtraWork level = Play.Level(0);
        Assert.Equal("1:00", level.TimeScriptInstance.timer.text);
        Host.Do("wait 1.5");
        Assert.Equal("0:58", level.TimeScriptInstance.timer.text);
    }

    [Fact]
    public void TimeOutKillsThePlayerAndStopsTheClock()
    {
        ExtraWork level = Play.Level(0);
        Host.Do("wait 59.5");
        Assert.Equal(100, level.FPSPlayerInstance.hitPoints);
        Assert.True(level.enabled);
        Host.Do("wait 1");
        Assert.Equal("0:00", level.TimeScriptInstance.timer.text);
        Assert.Equal(0, level.TimeScriptInstance.totalTime);
        Assert.Equal(0, level.FPSPlayerInstance.hitPoints);
        Assert.False(level.TimeScriptInstance.enabled);
        Assert.False(level.enabled);
    }

    [Fact]
    public void CarDrivesToEachWaypointThenBackAndAgain()
    {
        Play.Level(0);
        CarMovement car = Play.Find<CarMovement>();
        var reached = new System.Collections.Generic.List<int>();
        for (int frame = 0; frame < 600; frame++)
        {
            PlayerLoop.Frame(Host.FrameSeconds);
            int at = System.Array.FindIndex(car.Waypoints, w => Vector3.Distance(w.transform.position, car.transform.position) < 1);
            if (at >= 0 && (reached.Count == 0 || reached[^1] != at)) reached.Add(at);
        }
        // 600 frames are 20 seconds; the car goes out along the route, back to its start and out
        // again.
        Assert.Equal(new[] { 1, 2, 1, 0, 1, 2 }, reached.Take(6));
    }

    [Fact]
    public void MarkerFollowsThePlayer()
    {
        ExtraWork level = Play.Level(0);
        level.FPSPlayerInstance.transform.position = new Vector3(3, 4, 5);
        PlayerLoop.Frame(Host.FrameSeconds);
        Assert.Equal(new Vector3(3, 4, 5), Play.Find<TargetPos>().transform.position);
    }

    [Fact]
    public void ShownStoreWeaponTurns()
    {
        MainMenue menu = Play.Menu();
        Host.Do("StorePanelFunc 1");
        Host.Do("wait 1");
        // After 30 frames the shown weapon ends between 339 and 340 degrees, while the hidden one,
        // whose script gets no Update, stays at 0.
        Assert.InRange(menu.WeaponsArray[0].transform.eulerAngles.y, 339, 340);
        Assert.Equal(0, menu.WeaponsArray[1].transform.eulerAngles.y);
    }
}
