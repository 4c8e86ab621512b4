// A stand-in for Unity, no engine: its members only record what they are asked.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Audio { }
namespace UnityEngine.PlayerLoop { }
namespace UnityEngine.SceneManagement {
    public struct Scene { public int buildIndex; }
    public static class SceneManager {
        static Scene active;
        /// <summary>
        /// LoadScene here only records the index; Unity also loads that scene and replaces the
        /// current objects.
        /// </summary>
        public static void LoadScene(int index) => active.buildIndex = index;
        public static Scene GetActiveScene() => active;
    }
}
namespace UnityEngine {
    public class SerializeField : Attribute { }
    public class AudioClip { }
    public class GameObject { public string tag; }
    public class Collision { public GameObject gameObject; }
    public enum KeyCode { A, D, Space }
    public static class Input {
        public static HashSet<KeyCode> held = new();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }
    public static class Time { public static float deltaTime = 0.02f, time; }
    public struct Vector3 {
        public float x, y, z;
        public static Vector3 up => new() { y = 1 };
        public static Vector3 forward => new() { z = 1 };
        public static Vector3 operator *(Vector3 v, float f) => new() { x = v.x * f, y = v.y * f, z = v.z * f };
        public static Vector3 operator -(Vector3 v) => v * -1;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new() { x = a.x + b.x, y = a.y + b.y, z = a.z + b.z };
    }
    public class Transform {
        public Vector3 eulerAngles;
        /// <summary>
        /// Rotate here just adds to eulerAngles with no wrapping, so values can go negative; Unity
        /// applies a rotation and reports eulerAngles within 0 to 360.
        /// </summary>
        public void Rotate(Vector3 angles) => eulerAngles += angles;
    }
    public class Rigidbody {
        public Vector3 force;
        public bool freezeRotation;
        public void AddRelativeForce(Vector3 added) => force += added;
    }
    public class AudioSource {
        public AudioClip playing;
        public bool isPlaying => playing != null;
        public void PlayOneShot(AudioClip clip) => playing = clip;
        public void Stop() => playing = null;
    }
    public class ParticleSystem {
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
    public class MonoBehaviour {
        public Transform transform = new();
        public List<object> components = new();
        public List<(string name, float time)> invoked = new();
        public T GetComponent<T>() => (T)components.Find(component => component is T);
        public static void print(object message) => Console.WriteLine(message);
        public void Invoke(string name, float seconds) => invoked.Add((name, Time.time + seconds));
        public void SendMessage(string name, params object[] values) =>
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, values);
    }
}
