/*
 * Runs the level's pause, fail and finish flow through shared static flags. Update reacts once
 * each time StaticVariables.isGameOver becomes true and picks fail when timeCount is at or below
 * zero, otherwise finish. Pausing, failing and finishing freeze play with Time.timeScale 0. GoHome
 * and Retry restore it to 1 and clear the flags before loading a scene, because static fields and
 * timeScale carry over between scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
    public GameObject pausePanel, failPanel, finishPanel, loading;
    public GameObject pauseBtn;
    public string sceneName;

    private void Awake()
    {
        // timeScale is global and survives scene loads, so a previous frozen scene would otherwise
        // start this one stopped.
        Time.timeScale = 1;
        AdsManager.HideBannerAd();
    }

    // Use this for initialization
    void Start () {
        Time.timeScale = 1;
        StaticVariables.isGamePaused = false;
        StaticVariables.isGameOver = false;
        pausePanel.SetActive(false);
        failPanel.SetActive(false);
        pauseBtn.SetActive(true);
        loading.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
		if(StaticVariables.isGameOver)
        {
            // Cleared first so the panel and ad are triggered once, not on every following frame.
            StaticVariables.isGameOver = false;

            // Example: timeCount 0 or -0.4 leads to GameFail, 12.5 leads to GameFinish.
            if (StaticVariables.timeCount <= 0)
                GameFail();
            else
                GameFinish();
        }
	}

    public void PauseGame()
    {
        // One method serves both pause and resume by flipping the flag and branching on its new
        // value.
        StaticVariables.isGamePaused = !StaticVariables.isGamePaused;

        if (StaticVariables.isGamePaused)
        {
            pauseBtn.SetActive(false);
            pausePanel.SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
            pauseBtn.SetActive(true);
            pausePanel.SetActive(false);
        }
    }

    public void GameFail()
    {
        AdsManager.ShowInterstitialStatic();
        pauseBtn.SetActive(false);
        failPanel.SetActive(true);
        Time.timeScale = 0;
    }

    public void GameFinish()
    {
        AdsManager.ShowUnityAd();
        pauseBtn.SetActive(false);
        finishPanel.SetActive(true);
        Time.timeScale = 0;
    }

    public void GoHome()
    {
        Time.timeScale = 1;
        StaticVariables.isGamePaused = false;
        StaticVariables.isGameOver = false;
        loading.SetActive(true);
        SceneManager.LoadScene(sceneName);
    }

    public void Retry()
    {
        Time.timeScale = 1;
        StaticVariables.isGamePaused = false;
        StaticVariables.isGameOver = false;
        loading.SetActive(true);
        // Reloads whatever scene is active, so the level restarts from its initial state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void SoundToggle(Toggle tgl)
    {
        // Flips the shared setting and mirrors the new value onto the given toggle.
        StaticVariables.soundOn = !StaticVariables.soundOn;
        tgl.isOn = StaticVariables.soundOn;
    }

    /// <summary>
    /// This overload only reads the setting and shows it as label text.
    /// </summary>
    public void SoundToggle(Text txt)
    {
        if (StaticVariables.soundOn)
            txt.text = "Sound On";
        else
            txt.text = "Sound Off";
    }
}

/// <summary>
/// Defaults: isGameFirst and soundOn start true, gameDifficulty 0, timeCount 60.
/// </summary>
public static class StaticVariables
{
    public static bool isGameOver, isGamePaused, isGameFirst = true, soundOn = true;
    public static bool onRoadDrift;
    public static int gameDifficulty = 0, carSelected;
    public static float timeCount = 60f;
}
