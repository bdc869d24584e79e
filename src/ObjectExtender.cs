/*
 * Extension methods on GameObject that start move, rotate, scale and colour animations by adding a
 * handler component to the object and returning it as an ObjectAnimator. Each call first destroys
 * the object's existing handlers of the same kind (for colour, only those on the same property),
 * so one animation per channel runs at a time. The new handler then gets its timing through
 * SetAnimData before its start method receives the from and to values. Overloads without wrap
 * arguments pass WRAPMODE.ONCE with zero wrap time and zero loops. Overloads without a from value
 * start from the object's current transform or material value.
 */
using System;
using UnityEngine;

public static class ObjectExtender
{
    /// <summary>
    /// Moves between two explicit positions. It passes true, the flag every PlayMoveAnimation uses;
    /// the overloads without a from value pair that flag with transform.position.
    /// </summary>
    public static ObjectAnimator PlayMoveAnimation(this GameObject pTarget, Vector3 pFrom, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        DisableOtherPositionAnimators(pTarget);
        
        // Added after the old handlers were queued for destruction; Object.Destroy takes effect at
        // the end of the frame, so old and new handlers both exist briefly.
        MoveAnimatorHandler moveAnimator = pTarget.AddComponent<MoveAnimatorHandler>();
        moveAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        moveAnimator.MoveAnimation(pFrom, pTo, true);
        
        return moveAnimator;
    }
    
    /// <summary>
    /// Same as the five-argument form, except that the caller's wrap mode, wrap delta time and loop
    /// count go to SetAnimData in place of ONCE, 0 and 0.
    /// </summary>
    public static ObjectAnimator PlayMoveAnimation(this GameObject pTarget, Vector3 pFrom, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherPositionAnimators(pTarget);
        
        MoveAnimatorHandler moveAnimator = pTarget.AddComponent<MoveAnimatorHandler>();
        moveAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        moveAnimator.MoveAnimation(pFrom, pTo, true);
        
        return moveAnimator;
    }
    
    /// <summary>
    /// Starts from the world position at the moment of the call, so a move cancelled by this call
    /// leaves its starting point wherever the object had reached.
    /// </summary>
    public static ObjectAnimator PlayMoveAnimation(this GameObject pTarget, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        DisableOtherPositionAnimators(pTarget);
        
        MoveAnimatorHandler moveAnimator = pTarget.AddComponent<MoveAnimatorHandler>();
        moveAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        moveAnimator.MoveAnimation(pTarget.transform.position, pTo, true);
        
        return moveAnimator;
    }
    
    /// <summary>
    /// Reads the current world position once, here, and hands it to the new handler along with the
    /// caller's wrap settings.
    /// </summary>
    public static ObjectAnimator PlayMoveAnimation(this GameObject pTarget, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherPositionAnimators(pTarget);
        
        MoveAnimatorHandler moveAnimator = pTarget.AddComponent<MoveAnimatorHandler>();
        moveAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        moveAnimator.MoveAnimation(pTarget.transform.position, pTo, true);
        
        return moveAnimator;
    }
    
    
    
    /// <summary>
    /// Local counterpart of the explicit move: identical except for the false flag passed to
    /// MoveAnimation.
    /// </summary>
    public static ObjectAnimator PlayLocalMoveAnimation(this GameObject pTarget, Vector3 pFrom, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        DisableOtherPositionAnimators(pTarget);
        
        MoveAnimatorHandler moveAnimator = pTarget.AddComponent<MoveAnimatorHandler>();
        moveAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        moveAnimator.MoveAnimation(pFrom, pTo, false);
        
        return moveAnimator;
    }
    
    /// <summary>
    /// Local move between explicit points with the caller's wrap mode, wrap delta time and loop
    /// count; nothing is read from the transform.
    /// </summary>
    public static ObjectAnimator PlayLocalMoveAnimation(this GameObject pTarget, Vector3 pFrom, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherPositionAnimators(pTarget);
        
        MoveAnimatorHandler moveAnimator = pTarget.AddComponent<MoveAnimatorHandler>();
        moveAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        moveAnimator.MoveAnimation(pFrom, pTo, false);
        
        return moveAnimator;        
    }
    
    /// <summary>
    /// Takes localPosition as the start; this differs from position whenever the object has a
    /// parent that is moved, rotated or scaled.
    /// </summary>
    public static ObjectAnimator PlayLocalMoveAnimation(this GameObject pTarget, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        DisableOtherPositionAnimators(pTarget);
        
        MoveAnimatorHandler moveAnimator = pTarget.AddComponent<MoveAnimatorHandler>();
        moveAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        // Starts from the local position, as the animation is local.
        moveAnimator.MoveAnimation(pTarget.transform.localPosition, pTo, false);
        
        return moveAnimator;
    }
    
    /// <summary>
    /// Looping local move from the current localPosition. Like every move overload, it first
    /// destroys all earlier MoveAnimatorHandlers, whether they were world or local.
    /// </summary>
    public static ObjectAnimator PlayLocalMoveAnimation(this GameObject pTarget, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherPositionAnimators(pTarget);
        
        MoveAnimatorHandler moveAnimator = pTarget.AddComponent<MoveAnimatorHandler>();
        moveAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        moveAnimator.MoveAnimation(pTarget.transform.localPosition, pTo, false);
        
        return moveAnimator;        
    }
    
    /// <summary>
    /// Destroys every MoveAnimatorHandler on the object, whatever its target or flag; with none
    /// present the loop does nothing.
    /// </summary>
    private static void DisableOtherPositionAnimators(GameObject pTarget)
    {        
        MoveAnimatorHandler[] objectMoverArr = pTarget.GetComponents<MoveAnimatorHandler>();
        
        for(int i = 0; i < objectMoverArr.Length; i++)
        {
            UnityEngine.Object.Destroy(objectMoverArr[i]);
        }
    }
    
    
    
    
    
    
	/// <summary>
	/// Rotates between explicit Euler angles and passes true, as every PlayRotateAnimation does.
	/// Rotation handlers are separate components from move handlers, so a move and a rotation can
	/// run together.
	/// </summary>
	public static ObjectAnimator PlayRotateAnimation(this GameObject pTarget, Vector3 pFrom, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        DisableOtherRotationAnimators(pTarget);
        
        RotateAnimatorHandler rotateAnimator = pTarget.AddComponent<RotateAnimatorHandler>();
        rotateAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        rotateAnimator.RotateAnimation(pFrom, pTo, true);
        
        return rotateAnimator;
    }
    
    /// <summary>
    /// Passes the caller's wrap mode, wrap delta time and loop count through to SetAnimData; the
    /// angles go to RotateAnimation unchanged.
    /// </summary>
    public static ObjectAnimator PlayRotateAnimation(this GameObject pTarget, Vector3 pFrom, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherRotationAnimators(pTarget);
        
        RotateAnimatorHandler rotateAnimator = pTarget.AddComponent<RotateAnimatorHandler>();
        rotateAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        rotateAnimator.RotateAnimation(pFrom, pTo, true);
        
        return rotateAnimator;
    }
    
    /// <summary>
    /// Unity reports eulerAngles in the 0 to 360 range, so an object tilted by -10 degrees on x
    /// starts from x = 350.
    /// </summary>
    public static ObjectAnimator PlayRotateAnimation(this GameObject pTarget, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        DisableOtherRotationAnimators(pTarget);
        
        RotateAnimatorHandler rotateAnimator = pTarget.AddComponent<RotateAnimatorHandler>();
        rotateAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        // Starts from the world Euler angles, as the animation runs in world space.
        rotateAnimator.RotateAnimation(pTarget.transform.rotation.eulerAngles, pTo, true);
        
        return rotateAnimator;
    }
    
    /// <summary>
    /// World rotation from the current angles with wrapping chosen by the caller; passing
    /// WRAPMODE.ONCE, 0 and 0 matches the shorter overload.
    /// </summary>
    public static ObjectAnimator PlayRotateAnimation(this GameObject pTarget, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherRotationAnimators(pTarget);
        
        RotateAnimatorHandler rotateAnimator = pTarget.AddComponent<RotateAnimatorHandler>();
        rotateAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        rotateAnimator.RotateAnimation(pTarget.transform.rotation.eulerAngles, pTo, true);
        
        return rotateAnimator;
    }
    
    
    
    /// <summary>
    /// Local explicit rotation: the same as the explicit PlayRotateAnimation, except that false
    /// goes to RotateAnimation.
    /// </summary>
    public static ObjectAnimator PlayLocalRotateAnimation(this GameObject pTarget, Vector3 pFrom, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        DisableOtherRotationAnimators(pTarget);
        
        RotateAnimatorHandler rotateAnimator = pTarget.AddComponent<RotateAnimatorHandler>();
        rotateAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        rotateAnimator.RotateAnimation(pFrom, pTo, false);
        
        return rotateAnimator;
    }
    
    /// <summary>
    /// Local rotation between explicit angles; it passes false and the caller's wrap settings and
    /// reads nothing from the transform.
    /// </summary>
    public static ObjectAnimator PlayLocalRotateAnimation(this GameObject pTarget, Vector3 pFrom, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherRotationAnimators(pTarget);
        
        RotateAnimatorHandler rotateAnimator = pTarget.AddComponent<RotateAnimatorHandler>();
        rotateAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        rotateAnimator.RotateAnimation(pFrom, pTo, false);
        
        return rotateAnimator;
    }
    
    /// <summary>
    /// Starts from the Euler angles of localRotation, which equal the world angles only when the
    /// parent chain adds no rotation.
    /// </summary>
    public static ObjectAnimator PlayLocalRotateAnimation(this GameObject pTarget, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        DisableOtherRotationAnimators(pTarget);
        
        RotateAnimatorHandler rotateAnimator = pTarget.AddComponent<RotateAnimatorHandler>();
        rotateAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        rotateAnimator.RotateAnimation(pTarget.transform.localRotation.eulerAngles, pTo, false);
        
        return rotateAnimator;
    }
    
    /// <summary>
    /// Looping local rotation that starts from localRotation.eulerAngles, read once when this is
    /// called.
    /// </summary>
    public static ObjectAnimator PlayLocalRotateAnimation(this GameObject pTarget, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherRotationAnimators(pTarget);
        
        RotateAnimatorHandler rotateAnimator = pTarget.AddComponent<RotateAnimatorHandler>();
        rotateAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        rotateAnimator.RotateAnimation(pTarget.transform.localRotation.eulerAngles, pTo, false);
        
        return rotateAnimator;
    }
    
    /// <summary>
    /// Destroys every RotateAnimatorHandler, world or local, and leaves move, scale and colour
    /// handlers running.
    /// </summary>
    private static void DisableOtherRotationAnimators(GameObject pTarget)
    {        
        RotateAnimatorHandler[] objectRotaterArr = pTarget.GetComponents<RotateAnimatorHandler>();
        
        for(int i = 0; i < objectRotaterArr.Length; i++)
        {
            UnityEngine.Object.Destroy(objectRotaterArr[i]);
        }
    }
    
    
    
    
    
    
    //SCALING
	public static ObjectAnimator PlayScaleAnimation(this GameObject pTarget, Vector3 pFrom, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        // Scale takes no world or local flag; the explicit from and to values go straight to
        // ScaleAnimation.
        DisableOtherScaleAnimators(pTarget);
        
        ScaleAnimatorHandler scaleAnimator = pTarget.AddComponent<ScaleAnimatorHandler>();
        scaleAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        scaleAnimator.ScaleAnimation(pFrom, pTo);
        
        return scaleAnimator;
    }
    
    /// <summary>
    /// Explicit scale range with the caller's wrap mode, wrap delta time and loop count.
    /// </summary>
    public static ObjectAnimator PlayScaleAnimation(this GameObject pTarget, Vector3 pFrom, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherScaleAnimators(pTarget);
        
        ScaleAnimatorHandler scaleAnimator = pTarget.AddComponent<ScaleAnimatorHandler>();
        scaleAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        scaleAnimator.ScaleAnimation(pFrom, pTo);
        
        return scaleAnimator;
    }
    
    /// <summary>
    /// Starts from localScale, the scale relative to the parent, not the world-space lossyScale.
    /// </summary>
    public static ObjectAnimator PlayScaleAnimation(this GameObject pTarget, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        DisableOtherScaleAnimators(pTarget);
        
        ScaleAnimatorHandler scaleAnimator = pTarget.AddComponent<ScaleAnimatorHandler>();
        scaleAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        scaleAnimator.ScaleAnimation(pTarget.transform.localScale, pTo);
        
        return scaleAnimator;
    }
    
    /// <summary>
    /// Scales from the current localScale with wrapping chosen by the caller; passing
    /// WRAPMODE.ONCE, 0 and 0 matches the four-value overload.
    /// </summary>
    public static ObjectAnimator PlayScaleAnimation(this GameObject pTarget, Vector3 pTo, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherScaleAnimators(pTarget);
        
        ScaleAnimatorHandler scaleAnimator = pTarget.AddComponent<ScaleAnimatorHandler>();
        scaleAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        scaleAnimator.ScaleAnimation(pTarget.transform.localScale, pTo);
        
        return scaleAnimator;
    }
    
    /// <summary>
    /// Destroys every ScaleAnimatorHandler on the object; move, rotation and colour handlers are
    /// untouched.
    /// </summary>
    private static void DisableOtherScaleAnimators(GameObject pTarget)
    {        
        ScaleAnimatorHandler[] objectScalerArr = pTarget.GetComponents<ScaleAnimatorHandler>();
        
        for(int i = 0; i < objectScalerArr.Length; i++)
        {
            UnityEngine.Object.Destroy(objectScalerArr[i]);
        }
    }
    
    
    
    //COLOURING
	public static ObjectAnimator PlayColorAnimation(this GameObject pTarget, Color pFrom, Color pTo, string pPropertyName, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        // Only handlers animating the same shader property are replaced, so for example "_Color"
        // and "_EmissionColor" can fade at the same time.
        DisableOtherColorAnimators(pTarget, pPropertyName);
        
        ColorAnimatorHandler colorAnimator = pTarget.AddComponent<ColorAnimatorHandler>();
        colorAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        colorAnimator.ColorAnimation(pFrom, pTo, pPropertyName);
        
        return colorAnimator;
    }
    
    /// <summary>
    /// Explicit colour range with wrapping chosen by the caller; this method does not read the
    /// material itself.
    /// </summary>
    public static ObjectAnimator PlayColorAnimation(this GameObject pTarget, Color pFrom, Color pTo, string pPropertyName, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherColorAnimators(pTarget, pPropertyName);
        
        ColorAnimatorHandler colorAnimator = pTarget.AddComponent<ColorAnimatorHandler>();
        colorAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        colorAnimator.ColorAnimation(pFrom, pTo, pPropertyName);
        
        return colorAnimator;
    }
    
    public static ObjectAnimator PlayColorAnimation(this GameObject pTarget, Color pTo, string pPropertyName, float pTime, float pDelay, ANIMATIONTYPE pAnimType)
    {
        DisableOtherColorAnimators(pTarget, pPropertyName);
        
        ColorAnimatorHandler colorAnimator = pTarget.AddComponent<ColorAnimatorHandler>();
        colorAnimator.SetAnimData(pTime, pDelay, pAnimType, WRAPMODE.ONCE, 0, 0);
        // Reading renderer.material needs a Renderer on pTarget and creates a per-object copy of
        // the material; the start colour is that copy's current value for pPropertyName.
        colorAnimator.ColorAnimation(pTarget.renderer.material.GetColor(pPropertyName), pTo, pPropertyName);
        
        return colorAnimator;
    }
    
    /// <summary>
    /// Reads the start colour in the same way as the four-value form and passes the caller's wrap
    /// settings to SetAnimData.
    /// </summary>
    public static ObjectAnimator PlayColorAnimation(this GameObject pTarget, Color pTo, string pPropertyName, float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        DisableOtherColorAnimators(pTarget, pPropertyName);
        
        ColorAnimatorHandler colorAnimator = pTarget.AddComponent<ColorAnimatorHandler>();
        colorAnimator.SetAnimData(pTime, pDelay, pAnimType, pWrapMode, pWrapDeltaTime, pNumLoops);
        colorAnimator.ColorAnimation(pTarget.renderer.material.GetColor(pPropertyName), pTo, pPropertyName);
        
        return colorAnimator;
    }
    
    private static void DisableOtherColorAnimators(GameObject pTarget, string pName)
    {        
        ColorAnimatorHandler[] objectColorerArr = pTarget.GetComponents<ColorAnimatorHandler>();
        
        for(int i = 0; i < objectColorerArr.Length; i++)
        {
            // Comparison with == on strings is ordinal and case-sensitive, so names that differ
            // only in case count as different properties.
            if(objectColorerArr[i].PropertyName == pName)
            {
                UnityEngine.Object.Destroy(objectColorerArr[i]);
            }
        }
    }
    
    /// <summary>
    /// Destroys every component of type T on the object; for example,
    /// ClearComponents&lt;ColorAnimatorHandler&gt;() removes colour handlers for all properties at
    /// once, unlike DisableOtherColorAnimators.
    /// </summary>
    public static void ClearComponents<T>(this GameObject pTarget)
    {
        Component[] comps = pTarget.GetComponents(typeof(T));
        
        for(int i = 0; i < comps.Length; i++)
        {
            GameObject.Destroy(comps[i]);
        }
    }
}
