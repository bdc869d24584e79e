using UnityEngine;

public enum ANIMATIONTYPE
{
    LINEAR,
    EASEINOUTSINE
}

/// <summary>
/// ONCE plays one run; LOOP starts again from the start value; PINGPONG runs back and forth.
/// </summary>
public enum WRAPMODE
{
    ONCE,
    LOOP,
    PINGPONG
}

/// <summary>
/// Base of the tween handlers: times the runs and hands each handler its progress along the curve,
/// from 0 at the start value to 1 at the end value.
/// </summary>
public class ObjectAnimator : MonoBehaviour
{
    float _Time;
    ANIMATIONTYPE _AnimType;
    WRAPMODE _WrapMode;
    float _WrapDeltaTime;
    int _NumLoops;
    
    // Seconds into the current run; negative while waiting for the delay or between wraps.
    float _Timer;
    int _LoopCount;
    bool _Backwards;
    
    /// <summary>
    /// pNumLoops counts the runs for LOOP and PINGPONG; 0 repeats until the animator is destroyed.
    /// </summary>
    public void SetAnimData(float pTime, float pDelay, ANIMATIONTYPE pAnimType, WRAPMODE pWrapMode, float pWrapDeltaTime, int pNumLoops)
    {
        _Time = pTime;
        _Timer = -pDelay;
        _AnimType = pAnimType;
        _WrapMode = pWrapMode;
        _WrapDeltaTime = pWrapDeltaTime;
        _NumLoops = pNumLoops;
    }
    
    void Update()
    {
        _Timer += Time.deltaTime;
        if (_Timer < 0) return;
        
        float p = _Time > 0 ? Mathf.Clamp01(_Timer / _Time) : 1;
        if (_AnimType == ANIMATIONTYPE.EASEINOUTSINE) p = EaseType.easeInOutSine(p);
        Animate(_Backwards ? 1 - p : p);
        
        if (_Timer < _Time) return;
        
        _LoopCount++;
        if (_WrapMode == WRAPMODE.ONCE || (_NumLoops > 0 && _LoopCount >= _NumLoops))
        {
            Destroy(this);
            return;
        }
        
        // The overshoot of this frame is kept, so the runs keep their timing.
        _Timer -= _Time + _WrapDeltaTime;
        if (_WrapMode == WRAPMODE.PINGPONG) _Backwards = !_Backwards;
    }
    
    /// <summary>
    /// Sets the value at pProgress between the handler's start (0) and end (1) value.
    /// </summary>
    protected virtual void Animate(float pProgress)
    {
    }
}
