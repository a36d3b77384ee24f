// Stand-in for the Unity engine: time, input, screen and settings, and the plain state holders
// (materials, particles, sound, animation) that keep what the scripts set; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// A settable field fixed at Engine.frame, and timeScale does not change it; Unity's
        /// deltaTime is read-only, measured each frame and scaled by timeScale.
        /// </summary>
        public static float deltaTime = Engine.frame;
        public static float timeScale = 1;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { None, Return, Escape, Space, Tab, A, C, D, E, I, S, W }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        /// <summary>True in the frame after the key was let go.</summary>
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static void Hold(KeyCode key) { held.Add(key); }
        public static void Release(KeyCode key) { if (held.Remove(key)) up.Add(key); }
        internal static void EndFrame() { up.Clear(); }
        internal static void Reset() { held.Clear(); up.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void Quit() { Engine.quit = true; }
    }

    public struct Resolution
    {
        public int width, height;
        public override string ToString() { return width + " x " + height; }
    }

    public static class Screen
    {
        /// <summary>
        /// Empty in this stub, unlike Unity, which lists the display's supported full-screen modes.
        /// </summary>
        public static Resolution[] resolutions = new Resolution[0];
        public static Resolution currentResolution;
        public static bool fullScreen;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            currentResolution = new Resolution { width = width, height = height };
            fullScreen = fullscreen;
        }
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public float pitch = 1;
        public bool isPlaying;
        public string lastPlayed;

        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip.name;
            isPlaying = true;
        }

        public void Stop() { isPlaying = false; }
    }

    public class Animation : Behaviour
    {
        public string lastPlayed;

        public bool Play(string animation)
        {
            lastPlayed = animation;
            // Always true in this stub; Unity returns false when no clip by that name exists.
            return true;
        }
    }
}
