// Stand-in for the Unity engine (UnityEngine): the components the scripts use, trigger spheres and
// the ray cast. Nothing is drawn and no sound is made; each keeps the state that the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out int value) ? value : 0; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Material : Object
    {
        private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 offset) ? offset : new Vector2(0f, 0f); }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipY;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    // Every sphere is a trigger; its radius grows with the largest part of the object's own scale.
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        internal float size
        {
            get { Vector3 s = transform.localScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    // One screen pixel is 0.01 world units on the camera's plane.
    public class Camera : Behaviour
    {
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 offset = transform.right * ((position.x - Screen.width / 2f) * 0.01f) + transform.up * ((position.y - Screen.height / 2f) * 0.01f);
            return new Ray(transform.position + offset, transform.forward);
        }
    }

    public static class Physics
    {
        // The layer pairs that don't meet, as the project's physics settings give them.
        internal static HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }

        // The nearest enabled sphere of an active object in front of the ray's origin.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (SphereCollider c in Engine.Colliders())
            {
                Vector3 toOrigin = ray.origin - c.transform.position;
                float b = Vector3.Dot(toOrigin, ray.direction);
                float disc = b * b - Vector3.Dot(toOrigin, toOrigin) + c.size * c.size;
                float t = -b - (float)Math.Sqrt(Math.Max(disc, 0f));
                if (disc >= 0f && t >= 0f && t < hit.distance)
                    hit = new RaycastHit { collider = c, distance = t };
            }
            return hit.collider != null;
        }
    }
}
