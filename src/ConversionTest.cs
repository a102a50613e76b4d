using UnityEngine;

public class ConversionTest : MonoBehaviour
{
    public PointsArray PointsArray;
    public Vector2[] convertedPoints;
    public GameObject[] givenPoints;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void ConvertPoints()
    {
    }
}
