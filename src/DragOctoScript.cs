/*
 * Lets the mouse drag objects on the draggable layer. A click raycasts at the cursor, keeps the
 * hit transform and its offset, and retags the object "SelectedPart" while it is held; releasing
 * the button restores the "Player" tag. Other scripts read those tags and can clear dragging to
 * drop the piece.
 */
using UnityEngine;

public class DragOctoScript : MonoBehaviour
{
    public Transform dragging;
    private Vector3 offset;
    [SerializeField] private LayerMask draggableLayer;
    public GameObject storedPart;
    public PlayDragSoundScript PlayDragSoundScript;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, Mathf.Infinity, draggableLayer);
            if (hit)
            {
                dragging = hit.transform;
                // The offset keeps the grab point under the cursor instead of snapping the
                // object's pivot to it.
                offset = dragging.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
                storedPart = hit.collider.gameObject;
                storedPart.tag = "SelectedPart";
                PlayDragSoundScript.CheckDragSound();
            }          
        }

        else if (Input.GetMouseButtonUp(0))
        {
            dragging = null;
            if (storedPart != null)
            {
                storedPart.tag = "Player";
            }
        }

        if (dragging != null)
        {
            dragging.position = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
        }

    }
}
