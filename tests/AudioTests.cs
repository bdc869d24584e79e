/*
 * Checks the audio singleton, which plays named clips on AudioSource components it adds to its own
 * game object, and the two collider components that call it. The tests cover volume and pitch
 * arguments, console errors for unknown names, the Init prefix, timed removal of one-shot sources,
 * loops, delayed starts, stop and mute by clip name, and hit sounds from contacts.
 */
using UnityEngine;
using Xunit;

public class AudioTests : SceneTest
{
    [Fact]
    public void PlaybackSetsVolumeAndPitchAsTheCommentsSay()
    {
        AudioManager audio = AudioManager.Instance;
        // Repeated reads of Instance return one object.
        Assert.Same(audio, AudioManager.Instance);
        Assert.Equal("Audio Manager", audio.gameObject.name);

        AudioSource plain = audio.PlaySound("hit");
        Assert.True(plain.isPlaying);
        Assert.Equal(1f, plain.volume);
        Assert.Equal(1f, plain.pitch);
        Assert.Equal(1.5f, audio.PlaySound("hit", 1.5f).pitch);
        // A third argument of 50 comes out as volume 0.5, while the second argument sets pitch.
        AudioSource half = audio.PlaySound("hit", 0.5f, 50);
        Assert.Equal(0.5f, half.volume, 3);
        Assert.Equal(0.5f, half.pitch);
        // Twelve semitones make one octave, so the pitch is 2 to the power 12/12, which is 2.
        Assert.Equal(2f, audio.PlaySoundWithSemitoneOffset("hit", 12).pitch, 3);
    }

    [Fact]
    public void UnknownNamesLogAnErrorAndInitPrefixesTheNames()
    {
        AudioManager audio = AudioManager.Instance;
        string log = ConsoleOf(() => Assert.Null(audio.PlaySound("nothing")));
        Assert.Contains("Invalid audio name: nothing", log);

        // After Init the prefix goes in front of every name, so "hit" is looked up as "Sub/hit",
        // which has no clip.
        audio.Init("Sub/");
        log = ConsoleOf(() => Assert.Null(audio.PlaySoundLoop("hit")));
        Assert.Contains("Invalid audio name: Sub/hit", log);
    }

    [Fact]
    public void OneShotSourcesGoAfterTheirClipLoopsStayAndDelayedSoundsWait()
    {
        AudioManager audio = AudioManager.Instance;
        AudioSource once = audio.PlaySound("hit");
        AudioSource fast = audio.PlaySound("start", 2f);
        AudioSource loop = audio.PlaySoundLoop("hit");
        audio.PlaySoundWithDelay("swipe", 0.5f);

        // hit lasts 0.25 s, start 0.5 s, so 0.25 s at pitch 2.
        Run(0.2f);
        Assert.True(once != null && fast != null);
        Run(0.1f);
        // A destroyed component compares equal to null under Unity's overloaded ==, so both
        // one-shot sources are gone at 0.3 s while the loop survives.
        Assert.True(once == null && fast == null);
        Assert.True(loop != null && loop.isPlaying);
        // The delayed swipe waits 0.5 s, so it is still silent at 0.3 s and plays by 0.55 s.
        Assert.Empty(Playing("swipe"));
        Run(0.25f);
        Assert.Single(Playing("swipe"));
    }

    [Fact]
    public void StopMuteAndStopAllActOnPlayingSourcesByClipName()
    {
        AudioManager audio = AudioManager.Instance;
        AudioSource hit = audio.PlaySoundLoop("hit");
        AudioSource start = audio.PlaySoundLoop("start");

        audio.MuteSound("hit");
        Assert.True(hit.mute);
        Assert.False(start.mute);
        audio.UnmuteSound("hit");
        Assert.False(hit.mute);

        audio.StopSound("hit");
        // Stopping halts playback at once, but the source is destroyed only a frame later.
        Assert.False(hit.isPlaying);
        Run(FrameTime);
        Assert.True(hit == null);
        Assert.True(start.isPlaying);

        audio.PlaySound("swipe");
        audio.StopAllSounds();
        Run(FrameTime);
        Assert.Empty(audio.gameObject.GetComponents<AudioSource>());
    }

    [Fact]
    public void HitSoundsPlayOnDiceContactsAndOnAnyTrigger()
    {
        // Only a collision whose other collider sits on an object tagged "DiceMesh" plays hit,
        // while the trigger plays it even for a null argument.
        GameObject dice = new GameObject();
        dice.tag = "DiceMesh";
        Collider diceCollider = dice.AddComponent<Collider>();
        Collider other = new GameObject().AddComponent<Collider>();
        GameObject floor = new GameObject();
        floor.AddComponent<DetectCollision>();
        GameObject zone = new GameObject();
        zone.AddComponent<DetectTrigger>();

        floor.SendMessage("OnCollisionEnter", new Collision { collider = other });
        Assert.Empty(Playing("hit"));
        floor.SendMessage("OnCollisionEnter", new Collision { collider = diceCollider });
        Assert.Single(Playing("hit"));
        zone.SendMessage("OnTriggerEnter", null);
        Assert.Equal(2, Playing("hit").Length);
    }
}
