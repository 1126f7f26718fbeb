using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

// The scripts share static state (StaticVariables, Time).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RaceTests
{
    // Builds the race scene as the start does.
    public RaceTests()
    {
        SceneManager.LoadScene("Race");
        positions = new[] { "0,0,150", "0,0,300", "0,0,450" };
        Build();
    }

    string Shown()
    {
        return string.Concat(cm.checkpoints.Select(c => c.activeSelf ? "1" : "0"));
    }

    [Fact]
    public void CheckpointsGrantTimeAndTheLastStopsTheCar()
    {
        // The race starts with 15 s, and the first checkpoint adds 10.
        Assert.Equal(15f, StaticVariables.timeCount, 3);
        Assert.Equal("100", Shown());
        cm.CalculateTime();
        Assert.Equal(25f, StaticVariables.timeCount, 3);
        Assert.True(cm.checkpoints[1].activeSelf);
        cm.CalculateTime();
        Assert.True(car.canControll);
        cm.CalculateTime();
        // Reaching the last checkpoint stops the car and pauses the game.
        Assert.False(car.canControll);
        Assert.True(StaticVariables.isGameOver && StaticVariables.isGamePaused);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void NextCheckpointShowsOnlyTheNext()
    {
        // Skipping moves the marker on without granting time.
        cm.NextCheckpoint();
        Assert.Equal("010", Shown());
        Assert.Equal(15f, StaticVariables.timeCount, 3);
        cm.NextCheckpoint();
        cm.NextCheckpoint();
        // Past the last checkpoint, none is shown.
        Assert.Equal("000", Shown());
    }

    [Theory]
    [InlineData(5f, false)]
    [InlineData(0f, true)]
    public void GameOverShowsFinishWithTimeLeftElseFail(float timeLeft, bool failed)
    {
        // With time left the game finishes. With none left it fails.
        StaticVariables.timeCount = timeLeft;
        StaticVariables.isGameOver = true;
        Send(gm, "Update");
        Assert.Equal(failed, gm.failPanel.activeSelf);
        Assert.Equal(!failed, gm.finishPanel.activeSelf);
        // Update clears the game-over flag, so the panel is shown once.
        Assert.False(StaticVariables.isGameOver || gm.pauseBtn.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseGamePausesThenResumes()
    {
        gm.PauseGame();
        Assert.True(gm.pausePanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        gm.PauseGame();
        Assert.False(gm.pausePanel.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void GoHomeAndRetryLoadTheirScenes()
    {
        StaticVariables.isGameOver = StaticVariables.isGamePaused = true;
        gm.Retry();
        Assert.Equal("Race", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        Assert.False(StaticVariables.isGameOver || StaticVariables.isGamePaused);
        Assert.True(gm.loading.activeSelf);
        // Hidden again, so that GoHome has to show it itself.
        gm.loading.SetActive(false);
        StaticVariables.isGameOver = true;
        gm.GoHome();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.False(StaticVariables.isGameOver);
        Assert.True(gm.loading.activeSelf);
    }

    [Fact]
    public void SoundToggleFlipsAndTheLabelOnlyShows()
    {
        Toggle toggle = new Toggle();
        Text label = new Text();
        StaticVariables.soundOn = true;
        gm.SoundToggle(toggle);
        // The label only shows the state; it does not flip it back.
        gm.SoundToggle(label);
        Assert.False(toggle.isOn || StaticVariables.soundOn);
        Assert.Equal("Sound Off", label.text);
    }

    [Fact]
    public void RunningOutOfTimeFailsOnce()
    {
        // At 1 s per frame, 20 frames outlast the starting 15 s.
        Time.deltaTime = 1;
        for (int frame = 0; frame < 20; frame++)
        {
            Send(gm, "Update");
            Send(cm, "Update");
        }
        Assert.True(gm.failPanel.activeSelf);
        Assert.False(gm.finishPanel.activeSelf || StaticVariables.isGameOver);
        Assert.Equal(0, Time.timeScale);
    }
}
