using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share static state (StaticVariables, Time).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RaceTests
{
    VehicleController2017 car;
    CheckpointManager cm;
    GameManager gm;

    // Builds the race scene as the engine loads it and sends Awake and Start.
    public RaceTests()
    {
        SceneManager.LoadScene("Race");
        car = new GameObject { tag = "Player" }.AddComponent<VehicleController2017>();
        cm = new GameObject().AddComponent<CheckpointManager>();
        cm.checkpoints = new[] { 150f, 300f, 450f }.Select(z => new GameObject { transform = { position = new Vector3(0, 0, z) } }).ToArray();
        gm = new GameObject().AddComponent<GameManager>();
        gm.pausePanel = Hidden(); gm.failPanel = Hidden(); gm.finishPanel = Hidden(); gm.loading = Hidden();
        gm.pauseBtn = new GameObject();
        gm.sceneName = "Menu";
        Send(gm, "Awake");
        Send(cm, "Start");
        Send(gm, "Start");
    }

    static GameObject Hidden()
    {
        GameObject panel = new GameObject();
        panel.SetActive(false);
        return panel;
    }

    static void Send(MonoBehaviour script, string message)
    {
        object result = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
        if (result is IEnumerator routine)
            script.StartCoroutine(routine);
    }

    string Shown()
    {
        return string.Concat(cm.checkpoints.Select(c => c.activeSelf ? "1" : "0"));
    }

    [Fact]
    public void CheckpointsGrantTimeAndTheLastStopsTheCar()
    {
        Assert.Equal(15f, StaticVariables.timeCount, 3);
        Assert.Equal("100", Shown());
        cm.CalculateTime();
        Assert.Equal(25f, StaticVariables.timeCount, 3);
        Assert.True(cm.checkpoints[1].activeSelf);
        cm.CalculateTime();
        Assert.True(car.canControll);
        cm.CalculateTime();
        Assert.False(car.canControll);
        Assert.True(StaticVariables.isGameOver && StaticVariables.isGamePaused);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void NextCheckpointShowsOnlyTheNext()
    {
        cm.NextCheckpoint();
        Assert.Equal("010", Shown());
        Assert.Equal(15f, StaticVariables.timeCount, 3);
        cm.NextCheckpoint();
        cm.NextCheckpoint();
        Assert.Equal("000", Shown());
    }

    [Theory]
    [InlineData(5f, false)]
    [InlineData(0f, true)]
    public void GameOverShowsFinishWithTimeLeftElseFail(float timeLeft, bool failed)
    {
        StaticVariables.timeCount = timeLeft;
        StaticVariables.isGameOver = true;
        Send(gm, "Update");
        Assert.Equal(failed, gm.failPanel.activeSelf);
        Assert.Equal(!failed, gm.finishPanel.activeSelf);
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
        Assert.False(StaticVariables.isGameOver || StaticVariables.isGamePaused);
        Assert.True(gm.loading.activeSelf);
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
        gm.SoundToggle(label);
        Assert.False(toggle.isOn || StaticVariables.soundOn);
        Assert.Equal("Sound Off", label.text);
        gm.SoundToggle(toggle);
        gm.SoundToggle(label);
        Assert.Equal("Sound On", label.text);
        Assert.True(StaticVariables.soundOn);
    }

    [Fact]
    public void RunningOutOfTimeFailsOnce()
    {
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
