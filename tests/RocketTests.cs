/*
 * Drives the rocket through Build and Frame and reads its private fields by reflection to check
 * which components Start picks up, how Space thrusts, how A and D turn, and how Friendly, End and
 * Rock contacts are handled and when the next scene loads.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

// One class: the tests share the engine's static state.
public class RocketTests {
    Rocket rocket = Build();
    Rigidbody body => rocket.GetComponent<Rigidbody>();
    AudioSource sound => rocket.GetComponent<AudioSource>();

    /// <summary>
    /// A misspelt field name makes GetField return null, so GetValue then throws a
    /// NullReferenceException.
    /// </summary>
    T Field<T>(string name) => (T)typeof(Rocket).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(rocket);

    int SceneAfter(int frames) {
        for (int i = 0; i < frames; i++) Frame(rocket, "-");
        return SceneManager.GetActiveScene().buildIndex;
    }

    [Fact]
    public void StartPicksUpBodyAndSound() {
        Assert.Same(body, Field<Rigidbody>("rigidbody"));
        Assert.Same(sound, Field<AudioSource>("audioSource"));
    }

    [Fact]
    public void SpaceThrustsWithSoundAndParticlesUntilReleased() {
        var particles = Field<ParticleSystem>("mainEnginerParticle");
        // The thrust added per frame scales with deltaTime: two 0.01 s frames here and the single
        // 0.02 s frame in FriendlyContactLandsAndFliesOn both reach a force of 2; the static step
        // is restored before any assert, so a failure cannot leave it halved.
        Time.deltaTime /= 2;
        Frame(rocket, "Space");
        Frame(rocket, "Space");
        Time.deltaTime *= 2;
        Assert.Equal(2f, body.force.y);
        Assert.Same(Field<AudioClip>("Engine"), sound.playing);
        Assert.True(particles.isPlaying);
        Frame(rocket, "-");
        Assert.False(sound.isPlaying || particles.isPlaying);
    }

    [Fact]
    public void ATurnsLeftAndDRight() {
        Frame(rocket, "A");
        // One 0.02 s frame of A turns z by 2 and D turns it back; the precision of 4 absorbs float
        // rounding.
        Assert.Equal(2f, rocket.transform.eulerAngles.z, 4);
        Frame(rocket, "D");
        Assert.Equal(0f, rocket.transform.eulerAngles.z, 4);
        Assert.False(body.freezeRotation);
    }

    [Fact]
    public void FriendlyContactLandsAndFliesOn() {
        Frame(rocket, "hit:Friendly");
        Frame(rocket, "Space");
        Assert.Equal(2f, body.force.y);
    }

    [Theory]
    [InlineData("End", "SuccessSound", "successParticle", 3)]
    [InlineData("Rock", "DeathSound", "deathParticle", 0)]
    public void EndOrCrashPlaysItsEffectsIgnoresAllElseAndLoadsASceneOneSecondLater(string tag, string clip, string particles, int scene) {
        // Scene 2 is set first so the assert at 180 can tell whether a load has happened yet.
        SceneManager.LoadScene(2);
        Frame(rocket, "hit:" + tag);
        Assert.Same(Field<AudioClip>(clip), sound.playing);
        Assert.True(Field<ParticleSystem>(particles).isPlaying);
        Frame(rocket, "hit:Rock");
        Frame(rocket, "Space");
        Assert.Equal(0f, body.force.y);
        // The second hit and the Space press change nothing, so only one load is pending.
        Assert.Single(rocket.invoked);
        // Counting the hit frame, 49 frames of 0.02 s reach 0.98 s, short of the one-second delay,
        // and two more reach 1.02 s; checking on either side of 1.00 keeps float rounding out of
        // the result.
        Assert.Equal(2, SceneAfter(46));
        Assert.Equal(scene, SceneAfter(2));
    }
}
