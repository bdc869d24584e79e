using UnityEngine;

public class ScaleAnimatorHandler : ObjectAnimator
{
    Vector3 _From;
    Vector3 _To;
    
    public void ScaleAnimation(Vector3 pFrom, Vector3 pTo)
    {
        _From = pFrom;
        _To = pTo;
    }
    
    protected override void Animate(float pProgress)
    {
        transform.localScale = Vector3.Lerp(_From, _To, pProgress);
    }
}
