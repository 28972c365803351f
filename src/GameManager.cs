/*
 * Runs a timed gathering round. Each frame it shows the countdown and the items still missing. The
 * round ends when time runs out or every target quantity is held. Ending shows a message, waits
 * three seconds and plays the crossfade. One second later it loads the next build index on
 * success, or reloads the current scene on failure.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    [SerializeField] private TMP_Text scoreText;
    [SerializeField] private TMP_Text remainingTimeText;
    private string remainingTimeString = "{0:00}:{1:00}";
    /// <summary>
    /// itemsToGather and quantitiesToGather are parallel lists matched by index.
    /// </summary>
    [SerializeField] private System.Collections.Generic.List<Item> itemsToGather;
    [SerializeField] private System.Collections.Generic.List<int> quantitiesToGather;
    [SerializeField] private float durationOfGame;
    public Animator crossFade;

    private float _timeRemaining;

    private bool _gameEnded = false;
    private static readonly int StartTrigger = Animator.StringToHash("Start");

    void Start()
    {
        _timeRemaining = durationOfGame;
    }

    void Update()
    {
        if (_gameEnded)
        {
            return;
        }
        DisplayTime();
        DisplayScore();
        _timeRemaining -= Time.deltaTime;
        if (_timeRemaining <= 0)
        {
            StartCoroutine(EndGame());
        }

        bool win = true;
        for (int index = 0; index < itemsToGather.Count; index++)
        {
            // A surplus counts as gathered because only a positive shortfall blocks the win, and
            // an empty list wins on the first frame.
            if (quantitiesToGather[index] - InventoryManager.Instance.NumberOfItems(itemsToGather[index]) > 0)
            {
                win = false;
            }
        }

        if (win)
        {
            StartCoroutine(EndGame());
        }
    }

    private void DisplayTime()
    {
        // For example, 125.7 seconds left gives 2 minutes and 5 seconds, shown as 02:05.
        int minutes = Mathf.FloorToInt(_timeRemaining / 60);
        int seconds = Mathf.FloorToInt(_timeRemaining % 60);
        remainingTimeText.text = string.Format(remainingTimeString, minutes, seconds);
    }

    private void DisplayScore()
    {
        string scoreString = "You have to gather:\n";
        for (int index = 0; index < itemsToGather.Count; index++)
        {
            int difference = (quantitiesToGather[index] - InventoryManager.Instance.NumberOfItems(itemsToGather[index]));
            if (difference > 0)
            {
                scoreString += "-" + itemsToGather[index] + ": " + difference + "\n";
            }
        }

        scoreText.text = scoreString;
    }

    private IEnumerator EndGame()
    {
        // Setting this first stops Update from running any further checks once ending has begun.
        _gameEnded = true;
        bool allGathered = true;
        for (int index = 0; index < itemsToGather.Count; index++)
        {
            if (quantitiesToGather[index] - InventoryManager.Instance.NumberOfItems(itemsToGather[index]) > 0)
            {
                allGathered = false;
            }
        }

        if (allGathered)
        {
            scoreText.text = "You have gathered all the items!\nWell done!\nPlease wait to go to the next stage.";
        }
        else
        {
            scoreText.text = "You have not gathered all the items!\nBetter luck next time!\nTry again!";
        }
        yield return new WaitForSeconds(3);
        // The outcome is recomputed here, so a timeout with everything gathered still advances to
        // the next scene.
        yield return LoadScene(allGathered);
    }

    private IEnumerator LoadScene(bool nextScene)
    {
        crossFade.SetTrigger(StartTrigger);
        yield return new WaitForSeconds(1);
        Scene scene = SceneManager.GetActiveScene();
        int index = scene.buildIndex;
        if (nextScene)
        {
            // Adding one relies on the next stage being the next scene in the build order.
            index = index + 1;
        }
        SceneManager.LoadScene(index);
    }
}
