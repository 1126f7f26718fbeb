/*
 * Runs a checkpoint time trial. On start it finds the Player-tagged car, shows only the first
 * checkpoint and sets the shared countdown from the distance to it. Each CalculateTime call moves
 * to the next checkpoint, shows it and adds time for that leg. Past the last checkpoint it takes
 * away control, then ends and freezes the game after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CheckpointManager : MonoBehaviour
{
    int currentCheckpoint = 0;

    public GameObject[] checkpoints;

    VehicleController2017 vc17;
    GameObject playerCar;

    float distance;
    int divideFactor = 10;

    private IEnumerator Start()
    {
        playerCar = GameObject.FindGameObjectWithTag("Player");
        vc17 = playerCar.GetComponent<VehicleController2017>();
        distance = Vector3.Distance(playerCar.transform.position, checkpoints[0].transform.position);

        // Starting time is distance divided by 10, so a car 50 units away gets 5 seconds.
        StaticVariables.timeCount = distance / divideFactor;

        for (int x = 0; x < checkpoints.Length; x++)
        {
            checkpoints[x].SetActive(false);
        }

        checkpoints[0].SetActive(true);
        yield return new WaitForEndOfFrame();
    }

    // Counts the time left down on scaled time, so a pause stops the clock; the frame that runs it
    // out ends the game once.
    void Update()
    {
        if (StaticVariables.timeCount > 0)
        {
            StaticVariables.timeCount -= Time.deltaTime;
            if (StaticVariables.timeCount <= 0)
            {
                StaticVariables.isGameOver = true;
            }
        }
    }

    public void CalculateTime()
    {
        // Taken before the index moves, so the leg is measured from the checkpoint just reached.
        Transform oldTransform = checkpoints[currentCheckpoint].transform;
        currentCheckpoint++;
        if (currentCheckpoint < checkpoints.Length)
        {
            checkpoints[currentCheckpoint].SetActive(true);
            distance = Vector3.Distance(oldTransform.position, checkpoints[currentCheckpoint].transform.position);
            // Later legs give less time per unit: 30 units adds 2 seconds.
            divideFactor = 15;
            StaticVariables.timeCount += (distance / divideFactor);
        }
        else
        {
            StartCoroutine(StopGame());
        }

    }

    IEnumerator StopGame()
    {
        vc17.canControll = false;
        // The two seconds pass on scaled time, before timeScale is set to 0.
        yield return new WaitForSeconds(2f);
        StaticVariables.isGameOver = true;
        StaticVariables.isGamePaused = true;
        if (StaticVariables.isGameOver)
        {
            Time.timeScale = 0;
        }
    }

    public void NextCheckpoint()
    {
        currentCheckpoint += 1;
        for (int x = 0; x < checkpoints.Length; x++)
        {
            checkpoints[x].SetActive(false);
        }
        // After the last index, every checkpoint stays hidden.
        if (checkpoints.Length > currentCheckpoint)
        {
            checkpoints[currentCheckpoint].SetActive(true);
        }
    }
}
