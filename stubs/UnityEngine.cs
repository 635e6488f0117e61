// Stand-in for the Unity engine: the members called here, with no physics or rendering.
using static System.Reflection.BindingFlags;
using N = System.Numerics;

namespace UnityEngine;

public class SerializeField : Attribute { }

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => new(0, 0);
    /// <summary>
    /// A zero vector gives NaN components in this stub, while Unity's normalized gives the zero
    /// vector.
    /// </summary>
    public Vector2 normalized => this * (1 / Distance(this, zero));
    public static float Distance(Vector2 a, Vector2 b) => new N.Vector2(a.x - b.x, a.y - b.y).Length();
    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion
{
    public float x, y, z, w;
    Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
    public static Quaternion Euler(Vector3 e) => new(N.Quaternion.CreateFromYawPitchRoll(e.y / Mathf.Rad2Deg, e.x / Mathf.Rad2Deg, e.z / Mathf.Rad2Deg));
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
        new(N.Quaternion.Slerp(new(a.x, a.y, a.z, a.w), new(b.x, b.y, b.z, b.w), Math.Clamp(t, 0, 1)));
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;
    public static float Atan2(float y, float x) => MathF.Atan2(y, x);
}

public static class Input { public static Vector3 mousePosition; }
public static class Time { public static float deltaTime; }
public static class Cursor { public static bool visible = true; }

public class Camera
{
    public static Camera main = new();
    /// <summary>
    /// Returns the screen point unchanged, so screen and world coordinates match here, whereas
    /// Unity maps the point through the camera.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
}

public class GameObject
{
    readonly List<Component> components = [];
    public Transform transform => GetComponent<Transform>();
    public bool activeSelf = true;
    public GameObject() => AddComponent<Transform>();
    public GameObject gameObject => this;
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components)
            component.GetType().GetMethod(methodName, Instance | Public | NonPublic)
                ?.Invoke(component, value == null ? null : [value]);
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.Euler(new(0, 0, 0));
}

public class Rigidbody2D : Component
{
    public float gravityScale = 1, angularVelocity;
    public Vector2 velocity;
    /// <summary>
    /// Sets the transform at once, whereas Unity's Rigidbody2D moves the body during the next
    /// physics step.
    /// </summary>
    public void MovePosition(Vector2 position) => transform.position = position;
    public void MoveRotation(Quaternion angle) => transform.rotation = angle;
}

public class SpriteRenderer : Component { public int sortingOrder; }
public class Collider2D : Component { }
public class Collision2D { }
