/*
 * Exercises the tween extension methods on GameObject, where each Play call adds an animator
 * component that waits out its delay, runs for its duration under an easing type, repeats as its
 * wrap mode and loop count say and then removes itself. A second move replaces the running one,
 * while a color tween replaces only one on the same property. The tests trace start values, world
 * against local space, wrap pauses, ClearComponents and the ease-in-out curve.
 */
using UnityEngine;
using Xunit;

public class TweenTests : SceneTest
{
    [Fact]
    public void MovesReachTheirEndStartWhereTheObjectStandsAndReplaceEachOther()
    {
        GameObject target = new GameObject();
        // From (1,2,3) to (4,5,6) over 1 s after a 0.5 s delay: at 0.4 s the object still stands
        // at the origin, and by 1.55 s it sits at the end with its handler gone.
        target.PlayMoveAnimation(new Vector3(1, 2, 3), new Vector3(4, 5, 6), 1, 0.5f, ANIMATIONTYPE.LINEAR);
        Run(0.4f);
        AssertNear(Vector3.zero, target.transform.position);
        Run(1.15f);
        AssertNear(new Vector3(4, 5, 6), target.transform.position);
        Assert.Empty(target.GetComponents<MoveAnimatorHandler>());

        GameObject parent = new GameObject();
        parent.transform.position = new Vector3(10, 0, 0);
        target.transform.parent = parent.transform;
        // With no start value the move begins where the object stands, world (4,5,6), and ends on
        // local zero, which is world (10,0,0) under the parent.
        target.PlayLocalMoveAnimation(Vector3.zero, 1, 0, ANIMATIONTYPE.LINEAR);
        Run(FrameTime);
        Assert.True(Distance(new Vector3(4, 5, 6), target.transform.position) < 0.2f);
        Run(1);
        AssertNear(new Vector3(10, 0, 0), target.transform.position);
        // A loop run toward the place the object already holds leaves it there.
        target.PlayLocalMoveAnimation(Vector3.zero, 1, 0, ANIMATIONTYPE.LINEAR, WRAPMODE.LOOP, 0, 1);
        Run(FrameTime);
        AssertNear(new Vector3(10, 0, 0), target.transform.position);

        target.PlayMoveAnimation(new Vector3(0, 9, 0), 1, 0, ANIMATIONTYPE.LINEAR);
        Run(0.5f);
        target.PlayMoveAnimation(new Vector3(0, 0, 9), 1, 0, ANIMATIONTYPE.LINEAR);
        Run(FrameTime);
        // The second move replaced the first, leaving one handler that ends on its own target.
        Assert.Single(target.GetComponents<MoveAnimatorHandler>());
        Run(1);
        AssertNear(new Vector3(0, 0, 9), target.transform.position);
    }

    [Fact]
    public void RotationsAndScalesReachTheirEndsAndWrapModesEndWhereTheModeSays()
    {
        GameObject target = new GameObject();
        target.PlayRotateAnimation(new Vector3(0, 90, 0), 1, 0, ANIMATIONTYPE.LINEAR);
        target.PlayScaleAnimation(new Vector3(2, 2, 2), 1, 0, ANIMATIONTYPE.LINEAR);
        Run(1.05f);
        AssertNear(new Vector3(0, 90, 0), target.transform.rotation.eulerAngles, 0.01f);
        AssertNear(new Vector3(2, 2, 2), target.transform.localScale);

        // A world rotation of a child of a turned parent starts from its world angles.
        GameObject parent = new GameObject();
        parent.transform.rotation = Quaternion.Euler(new Vector3(0, 30, 0));
        target.transform.parent = parent.transform;
        target.PlayRotateAnimation(new Vector3(0, 45, 0), 1, 0, ANIMATIONTYPE.LINEAR);
        Run(FrameTime);
        // One frame into the turn from world yaw 90 toward 45, the yaw is still between 88 and 90.
        Assert.InRange(target.transform.rotation.eulerAngles.y, 88, 90);
        Run(1);
        AssertNear(new Vector3(0, 45, 0), target.transform.rotation.eulerAngles, 0.01f);
        target.PlayRotateAnimation(new Vector3(0, 45, 0), 1, 0, ANIMATIONTYPE.LINEAR, WRAPMODE.LOOP, 0, 1);
        Run(FrameTime);
        AssertNear(new Vector3(0, 45, 0), target.transform.rotation.eulerAngles, 0.01f);
        target.PlayLocalRotateAnimation(new Vector3(0, 10, 0), 1, 0, ANIMATIONTYPE.LINEAR);
        Run(1.05f);
        AssertNear(new Vector3(0, 10, 0), target.transform.localRotation.eulerAngles, 0.01f);

        // LOOP restarts from the start value after the wrap pause and ends on the end value.
        Vector3 one = new Vector3(1, 1, 1), three = new Vector3(3, 3, 3);
        // From 1 to 3 in 0.5 s with 0.2 s pauses and 2 runs: scale holds 3 through the pause to
        // 0.7 s, at 0.8 s the second run is 0.1 s in and near 1.4, and at 1.3 s it has ended on 3
        // with the handler removed.
        target.PlayScaleAnimation(one, three, 0.5f, 0, ANIMATIONTYPE.LINEAR, WRAPMODE.LOOP, 0.2f, 2);
        Run(0.6f);
        AssertNear(three, target.transform.localScale);
        Run(0.2f);
        Assert.InRange(target.transform.localScale.x, 1, 2);
        Run(0.5f);
        AssertNear(three, target.transform.localScale);
        Assert.Empty(target.GetComponents<ScaleAnimatorHandler>());

        // PINGPONG runs back, so after two runs it ends on the start value; 0 loops never end.
        target.PlayScaleAnimation(one, three, 0.5f, 0, ANIMATIONTYPE.LINEAR, WRAPMODE.PINGPONG, 0.2f, 2);
        // Run one reaches 3 at 0.5 s, the pause lasts until 0.7 s and run two returns to 1 by 1.2
        // s, so at 1.3 s the scale is 1 and the handler is gone.
        Run(1.3f);
        AssertNear(one, target.transform.localScale);
        Assert.Empty(target.GetComponents<ScaleAnimatorHandler>());
        // With a loop count of 0 the handler is still there after 3 s.
        target.PlayScaleAnimation(one, three, 0.5f, 0, ANIMATIONTYPE.LINEAR, WRAPMODE.PINGPONG, 0, 0);
        Run(3);
        Assert.Single(target.GetComponents<ScaleAnimatorHandler>());
    }

    [Fact]
    public void ColorsReachTheNamedPropertyAndReplaceOnlyTheSameProperty()
    {
        GameObject target = new GameObject();
        target.AddComponent<Renderer>();
        Color red = new Color(1, 0, 0, 1), blue = new Color(0, 0, 1, 1);
        ObjectAnimator first = target.PlayColorAnimation(Color.clear, "_Color", 1, 0, ANIMATIONTYPE.LINEAR);
        ObjectAnimator other = target.PlayColorAnimation(Color.clear, red, "_Emission", 1, 0, ANIMATIONTYPE.LINEAR);
        target.PlayColorAnimation(blue, "_Color", 1, 0, ANIMATIONTYPE.LINEAR);
        Run(FrameTime);
        // The third tween replaced the first on "_Color" but left the "_Emission" tween running,
        // and each property ends on its own target.
        Assert.True(first == null);
        Assert.True(other != null);
        Run(1);
        Assert.Equal(blue, target.renderer.material.color);
        Assert.Equal(red, target.renderer.material.GetColor("_Emission"));
    }

    [Fact]
    public void ClearComponentsRemovesEveryComponentOfTheTypeByTheEndOfTheFrame()
    {
        GameObject target = new GameObject();
        target.AddComponent<Collider>();
        target.PlayMoveAnimation(Vector3.zero, 1, 0, ANIMATIONTYPE.LINEAR);
        target.PlayScaleAnimation(Vector3.zero, 1, 0, ANIMATIONTYPE.LINEAR);
        target.ClearComponents<ObjectAnimator>();
        // ClearComponents removes nothing at once; by the end of the frame both tweens, counted as
        // ObjectAnimator, are gone while the Collider stays.
        Assert.Equal(2, target.GetComponents<ObjectAnimator>().Length);
        Run(FrameTime);
        Assert.Empty(target.GetComponents<ObjectAnimator>());
        Assert.Single(target.GetComponents<Collider>());
    }

    [Fact]
    public void EaseInOutSineIsHalfWayAtHalfTimeAndBehindLinearBefore()
    {
        GameObject linear = new GameObject(), eased = new GameObject();
        linear.PlayMoveAnimation(new Vector3(1, 0, 0), 1, 0, ANIMATIONTYPE.LINEAR);
        eased.PlayMoveAnimation(new Vector3(1, 0, 0), 1, 0, ANIMATIONTYPE.EASEINOUTSINE);
        Run(0.25f);
        // At a quarter of the time the eased object trails the linear one by more than 0.05, and
        // at half time it stands at 0.5.
        Assert.True(eased.transform.position.x < linear.transform.position.x - 0.05f);
        Run(0.25f);
        Assert.Equal(0.5f, eased.transform.position.x, 2);
    }
}
