/*
 * Holds the validation points that CheckPointsScript tests. It also has its own logging check of
 * whether each point overlaps a collider on layer 6 (mask 1 << 6), which stops at the first
 * uncovered point.
 */
using UnityEngine;

public class PointsArray : MonoBehaviour
{
    private float minDepth = Mathf.NegativeInfinity;
    private float maxDepth = Mathf.Infinity;

    [SerializeField] public GameObject[] validationPoints;
    [SerializeField] private Collider2D pointCollider;
    private int LayerMask = 1 << 6;

    public CheckPointsScript CheckPointsScript;

    public void CheckIfFullyOverlap()
    {
        foreach (GameObject i in validationPoints)
        {
            pointCollider = Physics2D.OverlapPoint(i.transform.position, LayerMask, minDepth, maxDepth);
            Debug.Log(pointCollider);
            if(pointCollider == null)
            {
                Debug.Log("null");
                return;
            }
        }
        Debug.Log("fullyOverlapped");
    }
}
