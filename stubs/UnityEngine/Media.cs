// Stand-in for the Unity engine: renderers with blank art, and the sound device and particles, which print
// what played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.GetValueOrDefault(name);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// volumeScale is ignored here; Unity scales the clip's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine($"* sound {clip.name} from {gameObject.name}");
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            Console.WriteLine($"* particles {gameObject.name}");
        }
    }
}
