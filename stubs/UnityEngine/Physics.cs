// A plain stand-in for the Unity engine: bodies, colliders and what is drawn, with no physics solver or
// renderer. A body only moves by its velocity; contacts come through GameObject.SendMessage.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        bool _IsKinematic;

        /// <summary>Turning it on stops the body.</summary>
        public bool isKinematic
        {
            get { return _IsKinematic; }
            set
            {
                _IsKinematic = value;
                if (value) velocity = angularVelocity = Vector3.zero;
            }
        }

        /// <summary>An impulse on a body of mass 1 adds to its velocity; a kinematic body ignores it.</summary>
        public void AddForce(Vector3 pForce, ForceMode pMode)
        {
            if (!_IsKinematic) velocity += pForce;
        }

        public void AddTorque(Vector3 pTorque, ForceMode pMode)
        {
            if (!_IsKinematic) angularVelocity += pTorque;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public Collider collider;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        Dictionary<string, Color> _Colors = new Dictionary<string, Color>();

        public Material() { _Colors["_Color"] = Color.white; }
        public Material(Material pSource) { _Colors = new Dictionary<string, Color>(pSource._Colors); }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public Color GetColor(string pName)
        {
            Color color;
            return _Colors.TryGetValue(pName, out color) ? color : Color.clear;
        }

        public void SetColor(string pName, Color pColor) { _Colors[pName] = pColor; }
    }

    public class TextMesh : Component
    {
        public string text;
    }
}
