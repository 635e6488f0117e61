/*
 * Checks Pipe and PipeZ through the Scene they inherit, since xUnit builds a new test instance,
 * and so a new scene, for each test. Each test drives a pipe by whole frames or by single
 * messages. It then asserts on the transform, the handle, the cursor, the rigidbody, the sprite
 * order or the game manager.
 */
using UnityEngine;
using Xunit;

// A new scene each test; one class, as they share the engine's statics.
public class PipeTests : Scene
{
    [Fact]
    public void PipeDragsAtMostMaxDragDistanceAndTurnsToThePivot()
    {
        // A drag before any mouse-down leaves the pipe at the origin.
        Frame(pipe, "OnMouseDrag", new(3, 0, 0));
        Assert.Equal(new(0, 0, 0), pipe.transform.position);

        Frame(pipe, "OnMouseDown", new(1, 0, 0));
        Assert.Equal(new(1, 0, 0), handle.transform.position);
        Assert.True(handle.activeSelf);
        Assert.False(Cursor.visible);

        Frame(pipe, "OnMouseDrag", new(4, 0, 0));
        Assert.Equal(new(1, 0, 0), pipe.transform.position);
        // The expected 101.31 degrees is the direction from the pipe at (1, 0) to the pivot at (0,
        // 5), atan2(5, -1) in degrees.
        Assert.Equal(101.31, Angle(pipe.transform), 2);
        Frame(pipe, "OnMouseDrag", new(2, 0.5f, 0));
        Assert.Equal(new(1, 0.5f, 0), pipe.transform.position);

        Frame(pipe, "OnMouseUp", new(2, 0.5f, 0));
        Assert.False(handle.activeSelf);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void PipeHitClearsItsVelocity()
    {
        var rb = pipe.GetComponent<Rigidbody2D>();
        rb.velocity = new(2, 3);
        rb.angularVelocity = 4;
        pipe.SendMessage("OnCollisionEnter2D", new Collision2D());
        Assert.Equal(Vector2.zero, rb.velocity);
        Assert.Equal(0, rb.angularVelocity);
    }

    [Fact]
    public void PipeTellsTheGameManagerOnceAndSortsByWater()
    {
        var p = pipe.GetComponent<Pipe>();
        var sprite = pipe.GetComponent<SpriteRenderer>();
        pipe.SendMessage("InWater");
        pipe.SendMessage("OutWater");
        Assert.False(p.isInWater);
        // The sorting order is 11 out of water and 6 in water.
        Assert.Equal(11, sprite.sortingOrder);
        pipe.SendMessage("InWater");
        // InWater was sent twice, yet the manager counts one.
        Assert.Equal(1, p.gm.pipesInWater);
        Assert.True(p.isInWater);
        Assert.Equal(6, sprite.sortingOrder);
    }

    [Fact]
    public void PipeShowsAndHidesItsMouth()
    {
        pipe.SendMessage("ShowMouth", false);
        Assert.False(mouth.activeSelf);
        pipe.SendMessage("ShowMouth", true);
        Assert.True(mouth.activeSelf);
    }

    [Fact]
    public void PipeZHangsFromTheCursorAndEasesTowardThePivotWhileHeld()
    {
        var rb = pipeZ.GetComponent<Rigidbody2D>();
        Frame(pipeZ, "OnMouseDown", new(2, 1, 0));
        Assert.Equal(new(2, 1, 0), handleZ.transform.position);
        Assert.Equal(0, rb.gravityScale);
        // The expected value is 90 * 7 / 60, which is 10.5 degrees after this frame's one Update.
        Assert.Equal(90 * 7 / 60.0, Angle(pipeZ.transform), 2);

        // The drag reads the cursor of the frame before.
        rb.velocity = new(2, 3);
        Frame(pipeZ, "OnMouseDrag", new(3, 2, 0));
        Frame(pipeZ, "OnMouseDrag", new(3, 2, 0));
        // The pipe moves by the cursor's (1, 1) change since the mouse-down at (2, 1), going from
        // the origin to (1, 1).
        Assert.Equal(new(1, 1, 0), pipeZ.transform.position);
        Assert.Equal(Vector2.zero, rb.velocity);

        var angle = Angle(pipeZ.transform);
        Frame(pipeZ, "OnMouseUp", new(3, 2, 0));
        Assert.Equal(1, rb.gravityScale);
        // Releasing restores gravity and leaves the angle where the drag left it.
        Assert.Equal(angle, Angle(pipeZ.transform));
    }
}
