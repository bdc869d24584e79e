/*
 * Plays named audio clips loaded from Resources at AudioPath plus the name, giving each play call
 * its own AudioSource component on the manager's GameObject so that sounds can overlap. One-shot
 * plays schedule their source's destruction for when the clip ends. Looping plays stay until
 * StopSound or StopAllSounds destroys them. Every source is recorded in _AudioSources, and the
 * stop and mute calls search it by clip name among sources that are playing. The one instance is
 * reached through Instance, which finds or creates it on first use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Holds sources for every play call; one-shot sources are destroyed after their clip ends, so
    /// entries may read as null until the next play call drops them, and every lookup filters them out.
    /// </summary>
    private List<AudioSource>			_AudioSources = new List<AudioSource>();
    /// <summary>
    /// Master volume in percent, read only when a sound starts: 100 gives an AudioSource volume of
    /// 1.0 and 50 gives 0.5. Changing it leaves sources that are already playing at their old
    /// volume.
    /// </summary>
    public  static int					Volume = 100;
    private static AudioManager			_Instance = null;
    
    /// <summary>
    /// Prefixed directly to every clip name with no separator added, so a folder needs its own
    /// trailing slash, e.g. "Sounds/" + "hit" loads "Sounds/hit".
    /// </summary>
    public string AudioPath = string.Empty;
    
    /// <summary>
    /// Returns the cached manager. On first access, or once the cached one is destroyed, it
    /// searches the scene for an AudioManager and, if none is found, builds a new GameObject
    /// carrying one.
    /// </summary>
    public static AudioManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = (AudioManager) FindObjectOfType(typeof(AudioManager));
                
                if (_Instance == null)
                {
                    _Instance = new GameObject().AddComponent("AudioManager") as AudioManager;
                    _Instance.gameObject.name = "Audio Manager";
                }
            }
            
            return _Instance;    
        }    
    }
    
    /// <summary>
    /// Sets the Resources folder prefix used by all later play calls, then loads every asset in
    /// that folder through Resources.LoadAll.
    /// </summary>
    public void Init(string pAudioPath)
    {
        AudioPath = pAudioPath;    
        
        Resources.LoadAll(AudioPath);
    }
    
    /// <summary>
    /// Loops until stopped: unlike the one-shot plays, no timed Destroy is scheduled, so the source
    /// lives until StopSound, StopAllSounds or the caller destroys it.
    /// </summary>
    public AudioSource PlaySoundLoop(string pName)
    {
        AudioSource currentAudioSource = gameObject.AddComponent<AudioSource>();
        currentAudioSource.clip = Resources.Load(AudioPath + pName) as AudioClip;
        
        // On a bad name the empty AudioSource added above is destroyed and not added to the list.
        if (currentAudioSource.clip == null)
        {
            Debug.LogError("Invalid audio name: " + AudioPath + pName);
            Destroy(currentAudioSource);
            return null;
        }
    
        currentAudioSource.volume = Volume * 0.01f;
        
        currentAudioSource.loop = true;
        
        currentAudioSource.Play();
        
        // Pruning destroyed sources here keeps the list from growing with every call; Unity's null
        // check treats destroyed components as null.
        _AudioSources.RemoveAll((AudioSource source) => source == null);
        _AudioSources.Add(currentAudioSource);
        
        return currentAudioSource;
    }
    
    /// <summary>
    /// The clip name is resolved only when the delay ends, so a bad name is logged then, and the
    /// source that is started is never handed back to the caller.
    /// </summary>
    public void PlaySoundWithDelay(string pName, float pSeconds)
    {
        StartCoroutine(DelayedPlaySound(pName, pSeconds));    
    }
    
    private IEnumerator DelayedPlaySound(string pName, float pSeconds)
    {
        yield return new WaitForSeconds(pSeconds);
        
        PlaySound(pName);    
    }
    
    public AudioSource PlaySound(string pName)
    {       
        AudioSource currentAudioSource = gameObject.AddComponent<AudioSource>();
        currentAudioSource.clip = Resources.Load(AudioPath + pName) as AudioClip;
        
        if (currentAudioSource.clip == null)
        {
            Debug.LogError("Invalid audio name: " + AudioPath + pName);
            Destroy(currentAudioSource);
            return null;
        }
    
        currentAudioSource.volume = Volume * 0.01f;
        
        currentAudioSource.Play();
        
        // Schedules removal for when the clip ends, e.g. a 1.5 s clip's source is destroyed 1.5 s
        // after it starts.
        Destroy(currentAudioSource, currentAudioSource.clip.length);
        
        _AudioSources.RemoveAll((AudioSource source) => source == null);
        _AudioSources.Add(currentAudioSource);
        
        return currentAudioSource;
    }
    
    public AudioSource PlaySound(string pName, float pPitch, int pVolume)
    {
        AudioSource currentAudioSource = gameObject.AddComponent<AudioSource>();
        currentAudioSource.clip = Resources.Load(AudioPath + pName) as AudioClip;
        
        if (currentAudioSource.clip == null)
        {
            Debug.LogError("Invalid audio name: " + AudioPath + pName);
            Destroy(currentAudioSource);
            return null;
        }
        
        // pVolume is a percent applied on top of Volume: Volume 80 and pVolume 50 give 80 * 50 *
        // 0.0001 = 0.4.
        currentAudioSource.volume = (float) Volume * pVolume * 0.0001f;
        
        currentAudioSource.pitch = pPitch;
        
        currentAudioSource.Play();
        
        // Pitch changes playback speed, so the lifetime is divided by it: a 2 s clip at pitch 2 is
        // destroyed after 1 s, and a pitch of 0 makes the delay infinite.
        Destroy(currentAudioSource, currentAudioSource.clip.length / pPitch);
        
        _AudioSources.RemoveAll((AudioSource source) => source == null);
        _AudioSources.Add(currentAudioSource);
        
        return currentAudioSource;
    }
    
    public AudioSource PlaySound(string pName, float pPitch)
    {
        AudioSource currentAudioSource = gameObject.AddComponent<AudioSource>();
        currentAudioSource.clip = Resources.Load(AudioPath + pName) as AudioClip;
        
        if (currentAudioSource.clip == null)
        {
            Debug.LogError("Invalid audio name: " + AudioPath + pName);
            Destroy(currentAudioSource);
            return null;
        }
    
        currentAudioSource.volume = Volume * 0.01f;
        
        currentAudioSource.pitch = pPitch;
        
        currentAudioSource.Play();
        
        Destroy(currentAudioSource, currentAudioSource.clip.length / pPitch);
        
        _AudioSources.RemoveAll((AudioSource source) => source == null);
        _AudioSources.Add(currentAudioSource);
        
        return currentAudioSource;
    }
    
    public AudioSource PlaySoundWithSemitoneOffset(string pName, int pSemitoneOffset)
    {
        AudioSource currentAudioSource = gameObject.AddComponent<AudioSource>();
        currentAudioSource.clip = Resources.Load(AudioPath + pName) as AudioClip;
        
        if (currentAudioSource.clip == null)
        {
            Debug.LogError("Invalid audio name: " + AudioPath + pName);
            Destroy(currentAudioSource);
            return null;
        }
    
        currentAudioSource.volume = Volume * 0.01f;
        
        // Each semitone multiplies the pitch by 1.05946, so an offset of 12 gives about 2.0, -12
        // gives about 0.5 and 0 leaves the pitch at 1.
        float pitch = Mathf.Pow(1.05946f, pSemitoneOffset);
        currentAudioSource.pitch = pitch;
        
        currentAudioSource.Play();
        
        Destroy(currentAudioSource, currentAudioSource.clip.length / pitch);
        
        _AudioSources.RemoveAll((AudioSource source) => source == null);
        _AudioSources.Add(currentAudioSource);
        
        return currentAudioSource;
    }
    
    public void StopSound(string pName)
    {
        // FindAll builds a separate list holding only the sources that are playing now, so
        // finished, paused or destroyed ones are skipped.
        List<AudioSource> activeAudioSources = _AudioSources.FindAll((AudioSource source) => source != null && source.isPlaying == true);
        
        foreach (AudioSource activeAudioSource in activeAudioSources)
        {
            // Compares against the clip asset's name, so pass the same bare name used to play it,
            // without AudioPath.
            if (activeAudioSource.clip.name == pName)
            {
                activeAudioSource.Stop();
                
                // The destroyed source stays in _AudioSources and reads as null until the next
                // play call prunes it.
                Destroy(activeAudioSource);
            }
        }
    }
    
    public void MuteSound(string pName)
    {
        List<AudioSource> activeAudioSources = _AudioSources.FindAll((AudioSource source) => source != null && source.isPlaying == true);
        
        foreach (AudioSource activeAudioSource in activeAudioSources)
        {
            if (activeAudioSource.clip.name == pName)
            {
                // A muted source keeps playing, so it still passes the isPlaying filter when
                // UnmuteSound runs.
                activeAudioSource.mute = true;
            }
        }   
    }
    
    public void UnmuteSound(string pName)
    {
        List<AudioSource> activeAudioSources = _AudioSources.FindAll((AudioSource source) => source != null && source.isPlaying == true);
        
        foreach (AudioSource activeAudioSource in activeAudioSources)
        {
            if (activeAudioSource.clip.name == pName)
            {
                activeAudioSource.mute = false;
            }
        }   
    }
    
    public void StopAllSounds()
    {
        // Looping over the FindAll copy lets entries be removed from _AudioSources inside the
        // loop; sources that are not playing at this moment stay in the list.
        List<AudioSource> activeAudioSources = _AudioSources.FindAll((AudioSource source) => source != null && source.isPlaying == true);
        
        foreach (AudioSource activeAudioSource in activeAudioSources)
        {
            _AudioSources.Remove(activeAudioSource);
            
            Destroy(activeAudioSource);
        }
    }
 
}
