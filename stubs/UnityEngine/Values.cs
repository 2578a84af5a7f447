// A stand-in for the Unity engine: value types, rendering and particle components, and the
// attributes that scripts carry.
using System;

namespace UnityEngine {
    public record struct Vector2(float x, float y) {
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) {
            var moved = Vector3.MoveTowards(new Vector3(current.x, current.y, 0), new Vector3(target.x, target.y, 0), maxDistanceDelta);
            return new Vector2(moved.x, moved.y);
        }
    }

    /// <summary>
    /// Record equality compares the floats exactly, unlike Unity, whose == treats very close
    /// vectors as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z) {
        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
            var toTarget = target - current;
            var distance = (float)Math.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y + toTarget.z * toTarget.z);
            if (distance == 0 || distance <= maxDistanceDelta)
                return target;
            var step = maxDistanceDelta / distance;
            return current + new Vector3(toTarget.x * step, toTarget.y * step, toTarget.z * step);
        }
    }

    public record struct Color32(byte r, byte g, byte b, byte a);

    public class Material {
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Renderer : Component {
        public Material material { get; } = new Material();
    }

    public class ParticleSystem : Component {
        public bool enableEmission { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute {
        public RangeAttribute(float min, float max) {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute {
        public RequireComponent(Type requiredComponent) {
        }
    }
}
