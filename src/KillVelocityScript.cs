/*
 * Tracks whether a "Player"-tagged piece is inside the jar's outer trigger. On entry it zeroes
 * headRB's velocity and sets inJar so that drag sounds switch to the jar set.
 */
using UnityEngine;

public class KillVelocityScript : MonoBehaviour
{
    [SerializeField] private Collider2D jarColliderOuter;
    [SerializeField] private Rigidbody2D headRB;
    public PlayDragSoundScript PlayDragSoundScript;


    // Start is called before the first frame update
    void Start()
    {
        jarColliderOuter = GetComponent<Collider2D>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("Player"))
        {
            // headRB is assigned separately and is not taken from the collider that entered.
            headRB.velocity = new Vector3(0f, 0f, 0f);
            PlayDragSoundScript.inJar = true;
        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            PlayDragSoundScript.inJar = false;
        }
    }
}
