/*
 * Drives the dice scene from Program.BuildScene with simulated mouse and keyboard input and checks
 * what each frame leaves behind. Swipe presses the mouse at one point and releases it at another a
 * frame later, so press and release fall into separate frames. The tests trace the idle spin and
 * its hint, the mirrored die, the throw speed derived from the swipe, the reset on Escape and the
 * follow camera's two offsets.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The dice scene as the example builds it, and its follow camera.
/// </summary>
public class SceneJobTests : SceneTest
{
    /// <summary>
    /// Local forward axis; a rotation times this vector gives the direction an object faces.
    /// </summary>
    static readonly Vector3 Forward = new Vector3(0, 0, 1);

    static void Swipe(float pX1, float pY1, float pX2, float pY2)
    {
        Input.mousePosition = new Vector3(pX1, pY1, 0);
        Input.SetMouseButton(0, true);
        Run(FrameTime);
        Input.mousePosition = new Vector3(pX2, pY2, 0);
        Input.SetMouseButton(0, false);
        Run(FrameTime);
    }

    /// <summary>
    /// Passes only when the hint shows the expected text and its material alpha has risen above
    /// pMinAlpha.
    /// </summary>
    static void AssertHint(DiceManager pManager, string pText, float pMinAlpha)
    {
        Assert.Equal(pText, pManager._GUIText.text);
        Assert.True(pManager._GUIText.renderer.material.color.a > pMinAlpha);
    }

    [Fact]
    public void FollowCameraLooksAtItsTargetAndEasesTowardTheOffsetOfItsMode()
    {
        Transform target = new GameObject().transform;
        target.position = new Vector3(1, 0, 2);
        FollowCamera camera = new GameObject().AddComponent<FollowCamera>();
        camera.transform.position = new Vector3(0, 5, -10);
        camera._Target = target;
        camera._Offset = new Vector3(0, 2, -4);
        camera._ResultOffset = new Vector3(0, 6, 0);

        Run(FrameTime);
        Vector3 toTarget = target.position - camera.transform.position;
        // After one frame the camera faces its target: the unit vector toward the target equals
        // its forward axis.
        AssertNear(toTarget / Distance(toTarget, Vector3.zero), camera.transform.rotation * Forward);

        // Reset restores the starting position and a forward-facing rotation; ten seconds of
        // easing then bring it within 0.01 of target plus _Offset, and SetResultMode moves it on
        // to target plus _ResultOffset.
        camera.Reset();
        AssertNear(new Vector3(0, 5, -10), camera.transform.position);
        AssertNear(Forward, camera.transform.rotation * Forward);
        Run(10);
        AssertNear(target.position + camera._Offset, camera.transform.position, 0.01f);
        camera.SetResultMode();
        Run(10);
        AssertNear(target.position + camera._ResultOffset, camera.transform.position, 0.01f);
    }

    [Fact]
    public void StartMakesTheMirrorParentsTheObjectsAndSpinsTheDieWithTheHint()
    {
        DiceManager manager = Program.BuildScene();
        GameObject dice = manager._Dice;
        Transform pip = manager._ObjectsToParent[0].transform;
        Run(FrameTime);
        Assert.Single(Playing("start"));

        GameObject mirror = Program.Mirror(manager);
        // The mirror is a copy of the die at alpha 0.3, with its collider off, a kinematic body
        // and scale -1 on each axis.
        Assert.Equal(0.3f, mirror.renderer.material.color.a, 3);
        Assert.Equal(1f, dice.renderer.material.color.a);
        Assert.False(mirror.collider.enabled);
        Assert.True(dice.collider.enabled);
        Assert.True(mirror.rigidbody.isKinematic);
        AssertNear(new Vector3(-1, -1, -1), mirror.transform.localScale);
        Assert.Same(dice.transform, pip.parent);

        Vector3 facing = dice.transform.rotation * Forward;
        Vector3 pipAt = pip.position;
        Run(1);
        Assert.True(Distance(facing, dice.transform.rotation * Forward) > 0.1f);
        Assert.True(Distance(pipAt, pip.position) > 0.1f);
        // The pip moves with the spinning die but keeps its distance to the die's centre, as a
        // child of it would.
        Assert.Equal(Distance(pipAt, dice.transform.position), Distance(pip.position, dice.transform.position), 3);
        AssertHint(manager, "Swipe up to throw", 0.9f);
    }

    [Fact]
    public void AnUpwardSwipeThrowsTheDieAndADownwardOneIsIgnored()
    {
        DiceManager manager = Program.BuildScene();
        Rigidbody body = manager._Dice.rigidbody;
        Run(1);
        // A swipe from y 450 down to 150 logs "Lower" and throws nothing: the body stays kinematic
        // and the idle spin goes on.
        string log = ConsoleOf(() => Swipe(400, 450, 400, 150));
        Assert.Contains("Lower", log);
        Vector3 facing = body.transform.rotation * Forward;
        Run(0.5f);
        Assert.True(body.isKinematic);
        Assert.True(Distance(facing, body.transform.rotation * Forward) > 0.1f);

        Swipe(400, 150, 480, 450);
        Run(FrameTime);
        Assert.Single(Playing("swipe"));
        Assert.False(body.isKinematic);
        // The swipe moved 80 across and 300 up, so x is 80/800 = 0.1, y is 1 + 300/600 = 1.5 and z
        // is 1 + 2 * 0.5 = 2.
        AssertNear(new Vector3(80f / 800, 1 + 300f / 600, 1 + 2 * 300f / 600), body.velocity);
        // While the die flies the hint is hidden at alpha 0.
        Assert.Equal(0f, manager._GUIText.renderer.material.color.a);

        Run(3.5f);
        AssertHint(manager, "Press 'Back' to Reset", 0.3f);
        // Stopped as the floor would stop it, the die lets the camera settle on the result offset.
        body.isKinematic = true;
        Run(10);
        AssertNear(body.transform.position + manager._Camera._ResultOffset, manager._Camera.transform.position, 0.01f);
    }

    [Fact]
    public void EscapePutsTheDieBackAndStartsOver()
    {
        DiceManager manager = Program.BuildScene();
        Rigidbody body = manager._Dice.rigidbody;
        Run(1);
        Swipe(400, 150, 400, 450);
        Run(4.5f);
        Assert.False(body.isKinematic);

        // Escape puts the die back at (0, 1, 0), at rest and kinematic, plays start again and
        // fades the throw hint back in.
        Input.PressKey(KeyCode.Escape);
        Run(FrameTime);
        AssertNear(new Vector3(0, 1, 0), body.transform.position);
        Assert.True(body.isKinematic);
        AssertNear(Vector3.zero, body.velocity);
        Assert.Single(Playing("start"));
        Run(1);
        AssertHint(manager, "Swipe up to throw", 0.9f);
    }

    [Fact]
    public void EveryFrameTheMirrorReflectsTheDieInTheFloor()
    {
        DiceManager manager = Program.BuildScene();
        Transform dice = manager._Dice.transform;
        Run(1);
        Swipe(400, 150, 400, 450);
        Transform mirror = Program.Mirror(manager).transform;
        Vector3 corner = new Vector3(0.5f, 0.5f, -0.5f);
        for (int i = 0; i < 30; i++)
        {
            Run(FrameTime);
            Vector3 diceCorner = dice.position + dice.rotation * corner;
            // The mirror's scale of -1 flips its local axes, so its matching corner lies at the
            // negated offset; it must equal the die's corner with y negated, a reflection in the
            // plane y = 0, on each of 30 frames of flight.
            Vector3 mirrorCorner = mirror.position + mirror.rotation * (corner * -1);
            AssertNear(new Vector3(diceCorner.x, -diceCorner.y, diceCorner.z), mirrorCorner);
        }
    }
}
