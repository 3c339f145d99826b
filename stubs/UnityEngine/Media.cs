// Stand-in for Unity's animation, sound, particles and sprites: nothing is drawn or heard, each
// keeps the state the scripts set so it can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    public class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    // With no clip lengths here, a source plays on once started; the listener's pause silences all.
    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip lastClip;

        public bool isPlaying
        {
            get { return playing && !AudioListener.pause; }
        }

        public void Play()
        {
            playing = true;
        }

        public void PlayOneShot(AudioClip clip)
        {
            lastClip = clip;
            playing = true;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Sprite : Object
    {
    }

    public static class Debug
    {
        public static Vector3 lastRayStart, lastRayDirection;

        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
            lastRayStart = start;
            lastRayDirection = dir;
        }
    }
}
