// Stand-in of the game engine, not the engine: time, input, physics, particles, rendering and the
// console in the plain form that src/ relies on. Sound, lighting and the screen are lines of text.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>A frame is 0.02 s of unscaled time.</summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public enum KeyCode { Space, Escape }

    public static class Input
    {
        public static bool GetKeyDown(string name) => Engine.down.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());

        public static float GetAxis(string axisName) => axisName == "Horizontal" ? Axis("d", "right", "a", "left")
            : axisName == "Vertical" ? Axis("w", "up", "s", "down") : 0;

        static float Axis(string plus, string arrowPlus, string minus, string arrowMinus) =>
            (Engine.held.Contains(plus) || Engine.held.Contains(arrowPlus) ? 1 : 0)
            - (Engine.held.Contains(minus) || Engine.held.Contains(arrowMinus) ? 1 : 0);
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    /// <summary>A sphere of the given radius.</summary>
    public class Collider : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class CharacterController : Collider
    {
        /// <summary>Moves by motion and stops the object on flat ground at y = 0.</summary>
        public void Move(Vector3 motion)
        {
            var p = transform.position + motion;
            if (p.y < 0) p.y = 0;
            transform.position = p;
        }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class DynamicGI
    {
        public static void UpdateEnvironment() => Console.WriteLine("[lighting] environment updated");
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine($"[sound] {gameObject.name}");
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    /// <summary>Alive while it loops and isn't stopped, or for its duration after its object was enabled.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1;
        public bool loop;
        bool stopped;
        float since;

        void OnEnable()
        {
            since = Engine.time;
            stopped = false;
        }

        public bool IsAlive(bool withChildren) => !stopped && (loop || Engine.time - since < duration);
        public void Stop(bool withChildren) => stopped = true;
    }

    public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

    public class Camera : Behaviour
    {
        public DepthTextureMode depthTextureMode;
        /// <summary>The colour this camera showed in the last frame.</summary>
        internal Color image;
    }

    /// <summary>Holds one colour.</summary>
    public class RenderTexture
    {
        internal Color color;
    }

    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) => dest.color = source.color * mat.color;
    }
}
