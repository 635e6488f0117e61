// The engine's part: builds the game's scene and sends the messages.
using UnityEngine;

// With no points there is nothing to send, so it prints the usage line and ends.
if (args.Length == 0)
{
    Console.WriteLine("usage: example x,y [x,y ...]");
    return;
}
// Each argument "x,y" becomes a mouse point with z 0, so "3,0" gives (3, 0, 0). An argument with
// no comma or a non-number throws, and float.Parse reads numbers in the current culture.
var points = args.Select(a => a.Split(',')).Select(p => new Vector3(float.Parse(p[0]), float.Parse(p[1]), 0)).ToList();
var scene = new Scene();
// Both pipes get the same sequence: the first point as OnMouseDown, each later one as OnMouseDrag,
// then OnMouseUp at the last point. For example, "1,0 4,0" gives Down at (1,0), Drag at (4,0) and
// Up at (4,0).
foreach (var (name, pipe, handle) in new[] { ("Pipe", scene.pipe, scene.handle), ("PipeZ", scene.pipeZ, scene.handleZ) })
    foreach (var (message, point) in points.Select((p, i) => (i == 0 ? "OnMouseDown" : "OnMouseDrag", p)).Append(("OnMouseUp", points[^1])))
    {
        Scene.Frame(pipe, message, point);
        Console.WriteLine($"{name} {message}: pipe {(Vector2)pipe.transform.position} " +
            $"angle {Scene.Angle(pipe.transform):0.##}, handle {(Vector2)handle.transform.position} shown {handle.activeSelf}, " +
            $"cursor shown {Cursor.visible}, gravity {pipe.GetComponent<Rigidbody2D>().gravityScale}");
    }

public class Scene
{
    public Transform pivot = new GameObject().transform;
    public GameObject pipe = new(), pipeZ = new(), handle = new(), handleZ = new(), mouth = new();

    public Scene()
    {
        // A fixed 1/60 frame time keeps every time-based step the same on each run.
        Time.deltaTime = 1 / 60f;
        pivot.position = new Vector3(0, 5, 0);
        handle.SetActive(false);
        var p = pipe.AddComponent<Pipe>();
        var z = pipeZ.AddComponent<PipeZ>();
        (p.pivot, p.handle, p.mouth, p.gm) = (pivot, handle, mouth, new GameObject().AddComponent<GameManager>());
        (z.pivot, z.handle) = (pivot, handleZ);
        foreach (var o in new[] { pipe, pipeZ })
        {
            o.AddComponent<Rigidbody2D>();
            o.AddComponent<SpriteRenderer>();
            // Start is sent last, after the fields and the Rigidbody2D and SpriteRenderer are in
            // place.
            o.SendMessage("Start");
        }
    }

    // One frame: the mouse at that point, its message, then Update.
    public static void Frame(GameObject pipe, string message, Vector3 mouse)
    {
        Input.mousePosition = mouse;
        pipe.SendMessage(message);
        pipe.SendMessage("Update");
    }

    public static float Angle(Transform t) => 2 * Mathf.Atan2(t.rotation.z, t.rotation.w) * Mathf.Rad2Deg;
}
