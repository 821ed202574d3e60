using UnityEngine;

/// <summary>
/// Background music and sound effects, on two sources of the MainGame object (LaunchStage adds
/// it). Clips come from the music bundle; sound names come from the Music table by MusicEnum. The
/// game settings mute either source.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    private AudioSource bgSource;
    private AudioSource soundSource;
    private string bgMusicName;

    private void Awake()
    {
        Instance = this;
        bgSource = gameObject.AddComponent<AudioSource>();
        bgSource.loop = true;
        soundSource = gameObject.AddComponent<AudioSource>();
    }

    /// <summary>
    /// Plays the music that the Scene table gives the loaded level.
    /// </summary>
    public void PlayBG()
    {
        PlayBG(SingletonGeneric<ResMan>.Instance.GetMusicNameBy__Scence());
    }

    public void PlayBG(string musicName)
    {
        bgMusicName = musicName;
        SingletonGeneric<LoaderManager>.Instance.LoadAudioClip(musicName, (asset) =>
        {
            // Another PlayBG or StopPlayBG may have come while this clip loaded.
            if (bgMusicName != musicName)
                return;
            bgSource.clip = asset as AudioClip;
            bgSource.Play();
        }, CacheType.Scene);
    }

    public void StopPlayBG()
    {
        bgMusicName = null;
        bgSource.Stop();
    }

    public void GameSetting__BgMusic(bool isPlay)
    {
        bgSource.mute = !isPlay;
    }

    public void GameSetting__Sound(bool isPlay)
    {
        soundSource.mute = !isPlay;
    }

    /// <summary>
    /// A row of the Music table may list several sounds; one of them is picked at random.
    /// </summary>
    public void Play__Sound(MusicEnum musicEnum, bool stopOthers = false)
    {
        string[] soundNames = SingletonGeneric<ResMan>.Instance.GetSoundNameBy__Enum(musicEnum);
        if (soundNames == null)
            return;
        Play__Sound(soundNames[Random.Range(0, soundNames.Length)], stopOthers);
    }

    /// <summary>
    /// Sounds overlap, unless stopOthers cuts off those still playing.
    /// </summary>
    public void Play__Sound(string soundName, bool stopOthers = false)
    {
        SingletonGeneric<LoaderManager>.Instance.LoadAudioClip(soundName, (asset) =>
        {
            AudioClip clip = asset as AudioClip;
            if (clip == null)
                return;
            if (stopOthers)
                soundSource.Stop();
            soundSource.PlayOneShot(clip);
        }, CacheType.Always);
    }

    /// <summary>
    /// Loads the player's run sounds ahead, so that the first steps in town do not wait for them.
    /// </summary>
    public void LoadRunSound()
    {
        string[] soundNames = SingletonGeneric<ResMan>.Instance.GetSoundNameBy__Enum(MusicEnum.PlayerRun);
        if (soundNames == null)
            return;
        for (int i = 0; i < soundNames.Length; i++)
        {
            SingletonGeneric<LoaderManager>.Instance.LoadAudioClip(soundNames[i], (asset) => { }, CacheType.Always);
        }
    }
}
