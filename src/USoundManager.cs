using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Named sounds in groups (UI, FX, Music): a sound's group comes from the table UDataSoundProp
/// (FX when it has no row), the groups from UDataSoundGroup. Each sound has its own AudioSource,
/// made on first use on one object kept across scenes, and plays at its group's volume times its
/// fade (0 to 1).
/// </summary>
public static class USoundManager
{
    private const string DEFAULT_GROUP = "FX";

    private class Sound
    {
        public AudioSource source;
        public string group;
        public float fade = 1f;
        public Tween tween;
    }

    private static GameObject host;
    private static Dictionary<string, Sound> sounds = new Dictionary<string, Sound>();
    private static Dictionary<string, float> groupVolumes = new Dictionary<string, float>();
    private static Dictionary<string, string> soundGroups = new Dictionary<string, string>();

    public static void Play(string soundName)
    {
        Sound s = Get(soundName);
        Kill(s);
        s.fade = 1f;
        Apply(s);
        s.source.Play();
    }

    public static void Stop(string soundName)
    {
        Sound s = Get(soundName);
        Kill(s);
        s.source.Stop();
    }

    public static void StopGroup(string group)
    {
        Init();
        foreach (Sound s in sounds.Values)
        {
            if (s.group != group) continue;
            Kill(s);
            s.source.Stop();
        }
    }

    public static bool IsPlaying(string soundName)
    {
        return Get(soundName).source.isPlaying;
    }

    /// <summary>
    /// Starts the sound silent and raises it to its group's volume over the seconds.
    /// </summary>
    public static void FadeIn(string soundName, float seconds)
    {
        Sound s = Get(soundName);
        Kill(s);
        s.fade = 0f;
        Apply(s);
        s.source.Play();
        s.tween = DOTween.To(() => s.fade, v => { s.fade = v; Apply(s); }, 1f, seconds);
    }

    /// <summary>
    /// Lowers the sound to silence over the seconds, then stops it and calls onDone. A Play, Stop
    /// or fade of the same sound before then cancels it, and onDone is not called.
    /// </summary>
    public static void FadeOut(string soundName, float seconds, Action onDone)
    {
        Sound s = Get(soundName);
        Kill(s);
        s.tween = DOTween.To(() => s.fade, v => { s.fade = v; Apply(s); }, 0f, seconds).OnComplete(() =>
        {
            s.tween = null;
            s.source.Stop();
            onDone();
        });
    }

    public static void SetVolume(string group, float volume)
    {
        Init();
        groupVolumes[group] = volume;
        foreach (Sound s in sounds.Values)
        {
            if (s.group == group) Apply(s);
        }
    }

    /// <summary>
    /// On first use, and again once the kept object is gone (a new world): the object, the tables,
    /// every group at volume 1 and no sounds yet.
    /// </summary>
    private static void Init()
    {
        if (host != null) return;
        host = new GameObject("USoundManager");
        UnityEngine.Object.DontDestroyOnLoad(host);
        sounds.Clear();
        groupVolumes.Clear();
        foreach (UDataSoundGroup g in UDataManager.Find<UDataSoundGroup>())
            groupVolumes[g.name] = 1f;
        soundGroups.Clear();
        foreach (UDataSoundProp p in UDataManager.Find<UDataSoundProp>())
            soundGroups[p.name] = p.group;
    }

    private static Sound Get(string soundName)
    {
        Init();
        Sound s;
        if (!sounds.TryGetValue(soundName, out s))
        {
            s = new Sound();
            if (!soundGroups.TryGetValue(soundName, out s.group)) s.group = DEFAULT_GROUP;
            s.source = host.AddComponent<AudioSource>();
            s.source.clip = Resources.Load<AudioClip>("Sound/" + soundName);
            sounds[soundName] = s;
        }
        return s;
    }

    private static void Apply(Sound s)
    {
        s.source.volume = groupVolumes[s.group] * s.fade;
    }

    private static void Kill(Sound s)
    {
        if (s.tween == null) return;
        s.tween.Kill();
        s.tween = null;
    }
}
