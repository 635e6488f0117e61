/*
 * Drags a pipe by setting its transform to the pointer plus the grab offset. While it is held,
 * gravity is off and Update eases its rotation toward the pivot. Release turns gravity back on at
 * scale 1. OnMouseDrag uses the mousePos that Update refreshes.
 */
using UnityEngine;

public class PipeZ : MonoBehaviour
{

    public GameObject handle;
    bool hanging;
    public Transform pivot;
    Rigidbody2D rb;
    Vector2 mousePos;
    Vector2 offset;



    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
       

        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);


        if (hanging == true)
        {
             //Rotate the pipe toward the pivot
            Vector3 toPivot = pivot.position - transform.position;
            float angle = Mathf.Atan2(toPivot.y, toPivot.x) * Mathf.Rad2Deg;
             // At 60 fps the factor 7 * deltaTime is about 0.117, so each frame closes roughly
             // that share of the remaining angle.
             transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(new Vector3(0f, 0f, angle)), 7 * Time.deltaTime);
        }
    }

    void OnMouseDown()
    {
         mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
         handle.transform.position = mousePos;
        hanging = true;
        rb.gravityScale = 0;
        offset = new Vector2(transform.position.x, transform.position.y) - mousePos;
        
    }

    void OnMouseDrag()
    {
        transform.position = mousePos + offset;
        // Clearing velocity keeps physics from carrying the pipe away from the position set on the
        // line above.
        rb.velocity = Vector2.zero;
    }

    private void OnMouseUp()
    {
        hanging = false;
        rb.gravityScale = 1;
    }
}
