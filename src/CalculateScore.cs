/*
 * Awards a star rating from the time left on the shared timer, firing one animator trigger for
 * three, two or one stars.
 */
using UnityEngine;

public class CalculateScore : MonoBehaviour
{
    public Animator starScoreAnimator;
    public TimerScript TimerScript;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void CheckScore()
    {
        if (TimerScript.timerFloat >= 30)
        {
            Debug.Log("3 stars");
            starScoreAnimator.SetTrigger("3Stars");
        }
        // The three ranges don't overlap, so exactly one trigger fires; for example, 12.5 seconds
        // left gives two stars.
        if (TimerScript.timerFloat >= 10 && TimerScript.timerFloat < 30)
        {
            Debug.Log("2 stars");
            starScoreAnimator.SetTrigger("2Stars");
        }
        if (TimerScript.timerFloat < 10)
        {
            Debug.Log("1 star");
            starScoreAnimator.SetTrigger("1Star");
        }
    }
}
