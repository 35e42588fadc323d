// Stand-in for Unity's value types, time, input, logging, audio and attributes (UnityEngine,
// UnityEngine.UI): plain stand-ins for what the game's scripts call; sounds are printed lines.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return string.Format("({0:0.00}, {1:0.00})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float f)
        {
            return new Vector3(a.x * f, a.y * f, a.z * f);
        }

        public override string ToString()
        {
            return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
    }

    // Holds its rotation as Euler angles in degrees, each kept in [0, 360).
    public struct Quaternion
    {
        public static readonly Quaternion identity = new Quaternion(Vector3.zero);
        public readonly Vector3 eulerAngles;

        /// <summary>
        /// Unity's Quaternion holds x, y, z and w and converts to eulerAngles on request. Here the
        /// angles themselves are the state, so the same orientation given as (180, 0, 0) and as (0,
        /// 180, 180) counts as two different values.
        /// </summary>
        public Quaternion(Vector3 euler)
        {
            eulerAngles = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));
        }

        static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }

    public static class Mathf
    {
        public static float Sin(float f)
        {
            return MathF.Sin(f);
        }

        public static float Cos(float f)
        {
            return MathF.Cos(f);
        }
    }

    public static class Random
    {
        static System.Random draws = new System.Random();

        public static void InitState(int seed)
        {
            draws = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return draws.Next(minInclusive, maxExclusive);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is a fixed 1/60 s on every frame, while Unity reports the real time the last frame
        /// took.
        /// </summary>
        public static float deltaTime
        {
            get { return Engine.FrameTime; }
        }

        public static float time
        {
            get { return Engine.time; }
        }
    }

    public enum KeyCode
    {
        None, Space, Return, Escape, UpArrow, DownArrow, RightArrow, LeftArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }

    public static class Input
    {
        public static bool anyKeyDown
        {
            get { return Engine.down.Count > 0; }
        }

        public static bool GetKey(KeyCode key)
        {
            return Engine.held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.down.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.Quit = true;
        }
    }

    // A named, silent placeholder for a sound file.
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    // Stands in for the speaker: prints a line when a clip starts or stops.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        bool playing;

        public void Play()
        {
            playing = true;
            Console.WriteLine("sound: " + gameObject.name + " plays " + clip.name);
        }

        public void Stop()
        {
            if (playing)
            {
                playing = false;
                Console.WriteLine("sound: " + gameObject.name + " stops " + clip.name);
            }
        }

        public void PlayOneShot(AudioClip shot)
        {
            Console.WriteLine("sound: " + gameObject.name + " plays " + shot.name + " once");
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}

namespace UnityEngine.UI
{
    // Only a field type here; nothing draws it.
    public class Image : Behaviour
    {
    }
}
