/*
 * Counts the level's time limit down once StartTimer is called and shows it as mm:ss. At zero it
 * stops, ends the music and shows the retry button. timerFloat is also read for scoring.
 */
using UnityEngine;
using TMPro;

public class TimerScript : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI timerText;
    [SerializeField] public float timerFloat;
    public bool timerRunning;
    public LoadLevelScript LoadLevelScript;
    public PlayDragSoundScript PlayDragSoundScript;

    public void StartTimer()
    {
        timerRunning = true;
        PlayDragSoundScript.StartBGMusic();
    }
    void Update()
    {
        if(timerRunning == true)
        {
            if(timerFloat > 0.0f)
            {
                timerFloat -= Time.deltaTime;
                DisplayTime(timerFloat);
            }
            else
            {
                Debug.Log("Time ran out");
                timerFloat = 0;
                timerRunning = false;
                PlayDragSoundScript.StopBGMusic();
                LoadLevelScript.ShowRetryButton();
            }
        }
    }

    void DisplayTime(float timeToDisplay)
    {
        // Adding one second makes the display round up: 59.4 seconds left shows 01:00 and 0.3
        // shows 00:01, so it never reads 00:00 while time remains.
        timeToDisplay += 1;
        float minutes = Mathf.FloorToInt(timeToDisplay / 60);
        float seconds = Mathf.FloorToInt(timeToDisplay % 60);
        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
}
