/*
 * Detects when a dragged piece sits fully inside the jar and then runs the win sequence. Each time
 * a "Player"-tagged collider enters this trigger, every validation point from PointsArray is
 * tested against LayerMask, and the counter rises only if all of them overlap. Update watches that
 * counter and, once it reaches 9, calls FullyOverlapped, which stops the timer, scores the run,
 * switches the sound and shows the next-level button.
 */
using UnityEngine;
using TMPro;

public class CheckPointsScript : MonoBehaviour
{
    /// <summary>
    /// didOverlap keeps FullyOverlapped to a single run, because Update keeps seeing the counter at
    /// 9 or more on every later frame.
    /// </summary>
    private bool didOverlap;
    private float minDepth = Mathf.NegativeInfinity;
    private float maxDepth = Mathf.Infinity;
    public PointsArray PointsArray;
    [SerializeField] private Collider2D jarColliderInner;
    [SerializeField] private LayerMask LayerMask;
    [SerializeField] private TextMeshProUGUI scoreText;
    public TimerScript TimerScript;
    [SerializeField] private int enteredPoints;
    public LoadLevelScript LoadLevelScript;
    public PlayDragSoundScript PlayDragSoundScript;
    [SerializeField] private GameObject particles;
    public CalculateScore CalculateScore;

    // Start is called before the first frame update
    void Start()
    {
        jarColliderInner = GetComponent<Collider2D>();
        didOverlap = false;
        particles.SetActive(false);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            CheckIfFullyOverlap();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("exit");
        }
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
        }
    }

    public void CheckIfFullyOverlap()
    {
        foreach (GameObject i in PointsArray.validationPoints)
        {
            // One uncovered point ends the check without counting, so enteredPoints grows only on
            // entries where every point is covered.
            if(Physics2D.OverlapPoint(i.transform.position, LayerMask, minDepth, maxDepth) == null)
            {
                Debug.Log("null");
                return;
            }
        }
        enteredPoints++;
    }

    // Update is called once per frame
    void Update()
    {
        if(enteredPoints >= 9 && didOverlap == false)
        {
            FullyOverlapped();
            Debug.Log("fullyOverlapped");
        }
    }

    public void FullyOverlapped()
    {
        particles.SetActive(true);
        PlayDragSoundScript.PlayWinSound();
        scoreText.text = "You win";
        // Stopping the timer here keeps it from reaching zero later and showing the retry button
        // after a win.
        TimerScript.timerRunning = false;
        didOverlap = true;
        CalculateScore.CheckScore();
        PlayDragSoundScript.StopBGMusic();
        LoadLevelScript.OpenLevelButton();
    }
}
