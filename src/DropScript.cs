/*
 * Makes the jar catch a dragged piece: when a collider tagged "SelectedPart" enters, it clears the
 * drag target so the piece stops following the mouse, and plays a jar hit sound.
 */
using UnityEngine;

public class DropScript : MonoBehaviour
{
    public DragOctoScript DragOctoScript;
    [SerializeField] private Collider2D jarCollider;
    public PlayDragSoundScript PlayDragSoundScript;

    // Start is called before the first frame update
    void Start()
    {
        jarCollider = GetComponent<Collider2D>();
    }


    public void OnTriggerEnter2D(Collider2D other)
    {
        if(other.CompareTag("SelectedPart"))
        {
            Debug.Log("Entered");
            DragOctoScript.dragging = null;
            PlayDragSoundScript.PlayJarHitSound();
        }
    }
}
