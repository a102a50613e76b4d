/*
 * Fires the "OpenRetryButton" trigger on the Animator attached to the referenced object.
 */
using UnityEngine;

public class RetryButtonAnimator : MonoBehaviour
{
    [SerializeField] private GameObject retryAnimator;

    public void OpenRetryButton()
    {
        retryAnimator.GetComponent<Animator>().SetTrigger("OpenRetryButton");
    }

    public void Playedd()
    {
        Debug.Log("played");
    }
}
