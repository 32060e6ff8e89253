// Stands in for the Unity engine, which can't be had here: its plain types, with only the members
// that the scripts in src/ call. There is no art: a Sprite is a named blank placeholder.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color32 color = new Color32(0xFF, 0xFF, 0xFF, 0xFF);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperRight
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspectorAttribute : Attribute
    {
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    /// <summary>A legacy animation playing one clip.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
    }

    /// <summary>Plays one clip in a loop from the moment its object becomes active.</summary>
    public class Animator : Behaviour
    {
        public AnimationClip clip;
        internal float playedTime;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { normalizedTime = playedTime / clip.length };
    }

    public struct AnimatorStateInfo
    {
        /// <summary>Plays so far: 1.5 is one and a half plays.</summary>
        public float normalizedTime;
    }
}
