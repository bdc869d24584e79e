using UnityEngine;

public class RotateAnimatorHandler : ObjectAnimator
{
    Vector3 _From;
    Vector3 _To;
    bool _World;
    
    /// <summary>
    /// Euler angles in degrees; true turns the world rotation, false the local rotation.
    /// </summary>
    public void RotateAnimation(Vector3 pFrom, Vector3 pTo, bool pWorld)
    {
        _From = pFrom;
        _To = pTo;
        _World = pWorld;
    }
    
    protected override void Animate(float pProgress)
    {
        Quaternion rotation = Quaternion.Euler(Vector3.Lerp(_From, _To, pProgress));
        
        if (_World) transform.rotation = rotation;
        else transform.localRotation = rotation;
    }
}
