// Plays the engine's part: builds the rocket, then runs one frame for each argument.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {
    /// <summary>
    /// Builds the rocket the way a scene would: components first, then a fresh instance for each
    /// [SerializeField] private field of reference type, and Start last so it runs against all of
    /// them.
    /// </summary>
    public static Rocket Build() {
        var rocket = new Rocket();
        rocket.components.Add(new Rigidbody());
        rocket.components.Add(new AudioSource());
        // The scene's part: blank clips and particles.
        foreach (var field in typeof(Rocket).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            if (field.IsDefined(typeof(SerializeField)) && !field.FieldType.IsValueType)
                field.SetValue(rocket, Activator.CreateInstance(field.FieldType));
        rocket.SendMessage("Start");
        return rocket;
    }

    public static void Frame(Rocket rocket, string command) {
        // Keys are cleared every frame, so a key is held only in frames whose command names it;
        // "A+Space" holds two keys, "-" none, "hit:Tag" sends a collision instead, and an unknown
        // key name makes Enum.Parse throw.
        Input.held.Clear();
        if (command.StartsWith("hit:"))
            rocket.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject { tag = command[4..] } });
        else
            foreach (var key in command.Split('+').Where(key => key != "-")) Input.held.Add(Enum.Parse<KeyCode>(key));
        rocket.SendMessage("Update");
        // Time moves on only after Update, then every pending Invoke whose due time has passed is
        // sent; FindAll returns a new list, so removing from invoked inside the loop is allowed.
        Time.time += Time.deltaTime;
        foreach (var call in rocket.invoked.FindAll(call => call.time <= Time.time)) {
            rocket.invoked.Remove(call);
            rocket.SendMessage(call.name);
        }
    }

    static void Main(string[] args) {
        var rocket = Build();
        foreach (var arg in args) {
            Frame(rocket, arg);
            Console.WriteLine($"{arg}: thrust {rocket.GetComponent<Rigidbody>().force.y} angle {rocket.transform.eulerAngles.z} sound {rocket.GetComponent<AudioSource>().isPlaying}");
        }
        while (rocket.invoked.Count > 0) Frame(rocket, "-");
        Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}");
    }
}
