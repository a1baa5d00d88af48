// Stand-in for the game engine's built-in components and assets (UnityEngine): they keep the state
// that the scripts set and read, and record what was played, so that the host can print it. No
// rendering, physics simulation or sound.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width = 32, height = 32;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class AudioClip : Object { }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material();
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animation : Behaviour
    {
        public string lastPlayed;

        public bool Play(string clip)
        {
            lastPlayed = clip;
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;
        public AudioClip lastOneShot;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip oneShot) => lastOneShot = oneShot;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        float Scale => (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);

        // A ray from the camera through the screen point, for a pinhole camera looking along its z.
        public Ray ScreenPointToRay(Vector3 point) => new Ray(transform.position, transform.rotation *
            new Vector3((point.x - Screen.width / 2f) * Scale, (point.y - Screen.height / 2f) * Scale, 1));

        public Vector3 WorldToScreenPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            return new Vector3(local.x / local.z / Scale + Screen.width / 2f, local.y / local.z / Scale + Screen.height / 2f, local.z);
        }
    }

    // A box of the given size at its object's position, not turned.
    public class Collider : Component
    {
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        internal bool Overlaps(Collider other) =>
            Math.Abs(transform.position.x - other.transform.position.x) * 2 < size.x + other.size.x &&
            Math.Abs(transform.position.y - other.transform.position.y) * 2 < size.y + other.size.y &&
            Math.Abs(transform.position.z - other.transform.position.z) * 2 < size.z + other.size.z;

        // Distance along the ray to where it enters the box, or null when it misses or starts inside.
        internal float? Entry(Ray ray)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] centre = { transform.position.x, transform.position.y, transform.position.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                float low = centre[i] - half[i] - origin[i], high = centre[i] + half[i] - origin[i];
                if (direction[i] == 0) { if (low > 0 || high < 0) return null; continue; }
                float t1 = low / direction[i], t2 = high / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : (float?)null;
        }
    }

    public static class Physics
    {
        // The nearest box of an active object that the ray enters within the distance.
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>()
                .Select(c => new RaycastHit { collider = c, distance = c.Entry(ray) ?? float.PositiveInfinity })
                .Where(h => h.distance <= distance).OrderBy(h => h.distance).FirstOrDefault();
            return hit.collider != null;
        }
    }

    public struct Particle
    {
        public Vector3 position;
        public float energy;
        public Color color;
    }

    public class ParticleEmitter : Component
    {
        public List<Particle> live = new List<Particle>();

        public Particle[] particles { get => live.ToArray(); set => live = value.ToList(); }
        public int particleCount => live.Count;
    }
}
