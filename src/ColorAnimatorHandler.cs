using UnityEngine;

public class ColorAnimatorHandler : ObjectAnimator
{
    Color _From;
    Color _To;
    
    /// <summary>
    /// The material colour property this animator sets, such as "_Color".
    /// </summary>
    public string PropertyName { get; private set; }
    
    public void ColorAnimation(Color pFrom, Color pTo, string pPropertyName)
    {
        _From = pFrom;
        _To = pTo;
        PropertyName = pPropertyName;
    }
    
    protected override void Animate(float pProgress)
    {
        renderer.material.SetColor(PropertyName, Color.Lerp(_From, _To, pProgress));
    }
}
