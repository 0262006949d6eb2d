using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
    [Fact]
    public void TimerCountsDownInMinutesAndSecondsAndStopsAtZero()
    {
        PlayerLoop.scene.Clear();
        GameObject level = new GameObject("Level");
        TimeScript time = level.AddComponent<TimeScript>();
        time.timer = new GameObject("Timer").AddComponent<Text>();
        time.totalTime = 62;
        PlayerLoop.Frame(1);
        Assert.Equal("1:01", time.timer.text);
        PlayerLoop.Frame(2);
        Assert.Equal("0:59", time.timer.text);
        PlayerLoop.Frame(100);
        Assert.Equal("0:00", time.timer.text);
        Assert.Equal(0, time.totalTime);
    }
}
