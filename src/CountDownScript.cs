/*
 * Hands the end of the countdown animation on to the timer by starting it.
 */
using UnityEngine;

public class CountDownScript : MonoBehaviour
{
    public TimerScript TimerScript;

    public void AnimationEnd()
    {
        TimerScript.StartTimer();
    }
}
