using UnityEngine;

public class MoveAnimatorHandler : ObjectAnimator
{
    Vector3 _From;
    Vector3 _To;
    bool _World;
    
    /// <summary>
    /// True moves the world position, false the local position.
    /// </summary>
    public void MoveAnimation(Vector3 pFrom, Vector3 pTo, bool pWorld)
    {
        _From = pFrom;
        _To = pTo;
        _World = pWorld;
    }
    
    protected override void Animate(float pProgress)
    {
        Vector3 position = Vector3.Lerp(_From, _To, pProgress);
        
        if (_World) transform.position = position;
        else transform.localPosition = position;
    }
}
