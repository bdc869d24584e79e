// A plain stand-in for the Unity engine: position, rotation and scale, with a parent whose position and
// rotation its children follow (a parent's scale is not passed on).
namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = new Quaternion(0, 0, 0, 1);
        public Vector3 localScale = new Vector3(1, 1, 1);
        Transform _Parent;

        public Vector3 position
        {
            get { return _Parent == null ? localPosition : _Parent.position + _Parent.rotation * localPosition; }
            set { localPosition = _Parent == null ? value : _Parent.rotation.Inverse() * (value - _Parent.position); }
        }

        public Quaternion rotation
        {
            get { return _Parent == null ? localRotation : _Parent.rotation * localRotation; }
            set { localRotation = _Parent == null ? value : _Parent.rotation.Inverse() * value; }
        }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get { return _Parent; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                _Parent = value;
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public void LookAt(Transform pTarget)
        {
            rotation = Quaternion.LookRotation(pTarget.position - position);
        }

        /// <summary>Unity 4's overload: turns about a world axis through the object's own position by pAngle radians.</summary>
        public void RotateAround(Vector3 pAxis, float pAngle)
        {
            float length = pAxis.magnitude;
            if (length < 1e-6f) return;
            Vector3 axis = pAxis / length;
            float s = Mathf.Sin(pAngle / 2);
            rotation = new Quaternion(axis.x * s, axis.y * s, axis.z * s, Mathf.Cos(pAngle / 2)) * rotation;
        }
    }
}
