using UnityEngine;

/// <summary>
/// Easing curves: each maps progress from 0 to 1 onto 0 to 1.
/// </summary>
public static class EaseType
{
    /// <summary>
    /// Starts and ends slowly, fastest at half time; half-way at 0.5.
    /// </summary>
    public static float easeInOutSine(float p)
    {
        return -0.5f * (Mathf.Cos(Mathf.PI * p) - 1);
    }
}
