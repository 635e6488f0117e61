/*
 * Lets the player drag a physics pipe with the mouse. A press stores the offset from the pointer
 * to the pipe, hides the cursor and shows a handle at the pointer. Each drag step moves the
 * Rigidbody2D toward the pointer plus that offset, by at most maxDragDistance, and turns it to
 * face the pivot. Release hides the handle and shows the cursor. InWater and OutWater set
 * isInWater and the sprite's sorting order, and InWater calls the GameManager while firstTime is
 * set.
 */
using UnityEngine;

public class Pipe : MonoBehaviour
{    
    [SerializeField]
    public float maxDragDistance = 1f;
    public bool firstTime = true;
    private Rigidbody2D rb;
    private Vector2 offset;
    private bool isDragging;
    public Transform pivot;
    public GameObject handle;
    public GameObject suckPoint;
    public GameObject mouth;
    public Collider2D getTrigger;
    public GameManager gm;
    public float suckRadius;
    public bool isInWater;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void OnMouseDown()
    {
        // The Vector3 result is stored as a Vector2, so z is dropped; the offset keeps the grabbed
        // point under the pointer.
        offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        isDragging = true;
        Cursor.visible = false;


        //handle
        handle.transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
        handle.SetActive(true);
    }

    void OnMouseDrag()
    {
        if (isDragging)
        {
            Vector2 pos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;

            // Clamp the new position to within the max drag distance
            if (Vector2.Distance(transform.position, pos) > maxDragDistance)
            {
                Vector2 direction = (pos - (Vector2)transform.position).normalized;
                pos = (Vector2)transform.position + direction * maxDragDistance;
            }
            rb.MovePosition(pos);


            //Rotate the pipe toward the pivot
            Vector3 toPivot = pivot.position - transform.position;
            float angle = Mathf.Atan2(toPivot.y, toPivot.x) * Mathf.Rad2Deg;
            rb.MoveRotation(Quaternion.Euler(new Vector3(0f, 0f, angle)));
        }
    }

    void OnMouseUp()
    {
        isDragging = false;
        handle.SetActive(false);
        Cursor.visible = true;

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Zeroing both velocities stops a hit from pushing or spinning the pipe.
        rb.velocity = Vector2.zero;
        rb.angularVelocity = 0;
    }

    internal void InWater()
    {
        if(firstTime)
        {
            gm.PipeFirstInWater();
            firstTime = false;
        }

        isInWater = true;
        GetComponent<SpriteRenderer>().sortingOrder = 6;
    }

   internal void OutWater()
   {
        isInWater = false;
        GetComponent<SpriteRenderer>().sortingOrder = 11;
   }

    internal void ShowMouth(bool value)
    {
      mouth.gameObject.SetActive(value);
    }
}
