// Plain stand-ins for Unity's renderer, speaker, animation and particle devices: each keeps the
// state that the scripts and the host read, and the speaker and the animator print what they play.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    /// <summary>The speaker: one line for each sound started or stopped.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Debug.Log("[sound] " + name + ": " + clip?.name);
        }

        public void Stop() => Debug.Log("[sound] " + name + ": stop");

        public void PlayOneShot(AudioClip oneShot) => Debug.Log("[sound] " + name + ": " + oneShot?.name);
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played.</summary>
        public string state;

        public void Play(string stateName) => Play(stateName, -1, 0);

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            Debug.Log("[animator] " + name + ": " + stateName);
        }
    }

    /// <summary>
    /// While playing it emits rateOverTime particles a second, and each dies after its lifetime;
    /// Unity's defaults, a rate of 10 and a lifetime of 5 s. Deactivating its object clears it.
    /// </summary>
    public class ParticleSystem : Component
    {
        const float lifetime = 5;
        readonly List<float> ages = new List<float>();
        float rate = 10, toEmit;

        public bool isPlaying { get; private set; }
        public int particleCount => ages.Count;
        public EmissionModule emission => new EmissionModule(this);

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) => this.system = system;
            public float rateOverTime { get => system.rate; set => system.rate = value; }
        }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        internal void Simulate(float deltaTime)
        {
            // A particle lives its whole lifetime and dies in the frame after it, so a death does
            // not fall in the frame of the birth that replaces it.
            ages.RemoveAll(age => age >= lifetime);
            for (int i = 0; i < ages.Count; i++)
            {
                ages[i] += deltaTime;
            }
            if (isPlaying)
            {
                for (toEmit += rate * deltaTime; toEmit >= 1; toEmit--)
                {
                    ages.Add(0);
                }
            }
        }

        internal void Clear()
        {
            isPlaying = false;
            ages.Clear();
            toEmit = 0;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The camera on the active object tagged MainCamera.</summary>
        public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>100 screen points to a world unit, from the camera's position, z in front of it.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3(position.x / 100, position.y / 100, position.z);
    }

    public class Shader : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material(Shader shader) { }
    }

    public class Renderer : Component
    {
        public Material material = new Material(null);
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class RenderTexture : Object { }

    public static class Graphics
    {
        /// <summary>Nothing is drawn here.</summary>
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
    }
}
