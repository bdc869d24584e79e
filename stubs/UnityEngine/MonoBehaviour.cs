// A plain stand-in for the Unity engine: script components and their coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool _Started;

        /// <summary>Runs the coroutine at once up to its first yield.</summary>
        public void StartCoroutine(IEnumerator pRoutine) { Engine.StartRoutine(this, pRoutine, null); }

        /// <summary>Starts the coroutine method of that name; StopCoroutine(pMethodName) stops it.</summary>
        public void StartCoroutine(string pMethodName)
        {
            Engine.StartRoutine(this, (IEnumerator) Engine.Call(this, pMethodName, null), pMethodName);
        }

        public void StopCoroutine(string pMethodName) { Engine.StopRoutines(this, pMethodName); }
        public void StopAllCoroutines() { Engine.StopRoutines(this, null); }
    }

    public class WaitForSeconds
    {
        internal float _Seconds;
        public WaitForSeconds(float pSeconds) { _Seconds = pSeconds; }
    }
}
