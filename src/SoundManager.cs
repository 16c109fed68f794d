/*
 * Keeps one persistent audio object that builds its own AudioSource pools in Awake and plays clips
 * chosen by index from the inspector arrays. SoundVolume holds each pool's starting volume and the
 * Mute flag. Awake copies the volumes once, while Update copies Mute to every pooled source each
 * frame, so other code mutes these sounds by setting volume.Mute. The BGM and sea channels tie
 * clip index to source index. The effect channels (SE, slot, Limit, Limit2) take the first idle
 * source in their pool and drop the request if none is free.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Audio;

/// <summary>
/// Serializable so the volume field below can be edited in the inspector; Awake reads whatever
/// values it holds there.
/// </summary>
[System.Serializable]
public class SoundVolume
{
    public bool Mute = false;
    public float BGM=1.0f;
    public float SE=1.0f;
    public float SeaSound=1.0f;
    public float SlotSound=1.0f;
    public float Limit = 1.0f;
    public float Limit2 = 1.0f;

    /// <summary>
    /// Puts every field back to the values the declarations give.
    /// </summary>
    public void Init()
    {
        BGM = 1.0f;
        SE = 1.0f;
        SeaSound = 1.0f;
        SlotSound = 1.0f;
        Limit = 1.0f;
        Limit2 = 1.0f;
        Mute = false;
    }
}



public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// SoundConfig sets exposed parameters on this mixer directly; the groups below are assigned to
    /// each pool's sources when they start a clip.
    /// </summary>
    [SerializeField] public AudioMixer mixer;
    public AudioMixerGroup BGM_Mixer;
    public AudioMixerGroup SE_Mixer;
    public AudioMixerGroup SeaSound_Mixer;
    public AudioMixerGroup Slot_Mixer;

    /// <summary>
    /// Finds the scene's SoundManager on first use and caches it; if there is none, it logs an
    /// error and returns null, and callers then fail on their next member access.
    /// </summary>
    public static SoundManager Instance
    {
        get
        {   //ゲームオブジェクトがインスタンスを持ってるか確認
            if (instance == null)
            {   //オブジェクト型を実装しているかチェック
                instance = (SoundManager)FindObjectOfType(typeof(SoundManager));

                if (instance == null)
                {
                    Debug.LogError("SoundManager Instance Error"); //死んだ？
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// Filled only by the Instance getter, not by Awake.
    /// </summary>
    protected static SoundManager instance;

    public AudioClip[] BGM;
    public AudioClip[] SE;
    public AudioClip[] SlotSound;
    public AudioClip[] SeaSound;
    public AudioClip[] Limit;
    public AudioClip[] Limit2;
    public SoundVolume volume = new SoundVolume(); //音声の管理に自作クラス使用しているため４行のあと使用



    //Hierarchy上のAudioSourceを持ったやつ用の箱を用意
    AudioSource[] BGMsource = new AudioSource[2]; 
    /// <summary>
    /// Sixteen SE sources allow sixteen overlapping effects; slot, Limit and Limit2 have one each.
    /// BGM and sea have two each, which limits their valid indices to 0 and 1.
    /// </summary>
    AudioSource[] SEsources = new AudioSource[16];
    AudioSource[] SlotSoundSources = new AudioSource[1];
    AudioSource[] SeaSoundsource = new AudioSource[2];
    AudioSource[] LimitSources = new AudioSource[1];
    AudioSource[] Limit2Sources = new AudioSource[1];

    void Awake()
    {
        // Each SoundManager object needs the SoundManager tag for this check. When a scene load
        // adds a second one, the newcomer sees two objects and destroys itself. Destroy is
        // deferred, so the loops below still run on it.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("SoundManager");
        if (objs.Length > 1)
        {
            Destroy(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
        }

        for(int i = 0; i < BGMsource.Length; i ++)
        {
            BGMsource[i] = gameObject.AddComponent<AudioSource>();
            // BGM and sea sources loop. Effect sources do not, so isPlaying turns false when their
            // clip ends and the source is free again.
            BGMsource[i].loop = true;
        }
        for(int i = 0; i < SeaSoundsource.Length; i ++)
        {
            SeaSoundsource[i] = gameObject.AddComponent<AudioSource>();
            SeaSoundsource[i].loop = true;
        }

        for(int i = 0; i < SEsources.Length; i ++)
        {
            SEsources[i] = gameObject.AddComponent<AudioSource>();
        }
        
        for(int i = 0; i < SlotSoundSources.Length; i ++)
        {
            SlotSoundSources[i] = gameObject.AddComponent<AudioSource>();
        }

        for(int i = 0; i < LimitSources.Length; i ++)
        {
            LimitSources[i] = gameObject.AddComponent<AudioSource>();
        }

        for(int i = 0; i < Limit2Sources.Length; i ++)
        {
            Limit2Sources[i] = gameObject.AddComponent<AudioSource>();
        }

        // Volumes are copied only here; later changes to volume fields reach a source only through
        // the fade-in methods, which read volume.BGM or volume.SeaSound.
        foreach (AudioSource source in BGMsource)
        {
            source.volume = volume.BGM;
        }

        foreach (AudioSource source in SeaSoundsource)
        {
            source.volume = volume.SeaSound;
        }

        foreach (AudioSource source in SEsources)
        {
            source.volume = volume.SE;
        }

        foreach (AudioSource source in SlotSoundSources)
        {
            source.volume = volume.SlotSound;
        }

        foreach (AudioSource source in LimitSources)
        {
            source.volume = volume.Limit;
        }

        foreach (AudioSource source in Limit2Sources)
        {
            source.volume = volume.Limit2;
        }
    }


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Rewriting mute every frame means SoundConfig only has to change volume.Mute; a mute set
        // directly on one of these sources is overwritten within a frame.
        foreach(AudioSource source in BGMsource)
        {
            source.mute = volume.Mute;
        }

        foreach(AudioSource source in SeaSoundsource)
        {
            source.mute = volume.Mute;
        }

        foreach(AudioSource source in SEsources)
        {
            source.mute = volume.Mute;
        }
        
        foreach(AudioSource source in SlotSoundSources)
        {
            source.mute = volume.Mute;
        }

        foreach(AudioSource source in LimitSources)
        {
            source.mute = volume.Mute;
        }

        foreach(AudioSource source in Limit2Sources)
        {
            source.mute = volume.Mute;
        }
    }



    /// <summary>
    /// The index selects both the clip and the source, so BGM[i] always plays on BGMsource[i], and
    /// there are only two such sources: an index past either array is ignored.
    /// </summary>
    public void PlayBGM(int index) //BGM再生
    {
        if(0 > index || index >= BGM.Length || index >= BGMsource.Length)
            return;

        // StopBGM clears the clip, which is what lets the same index start again.
        if(BGMsource[index].clip == BGM[index])
            return;//再度おなじくのBGMを流せないように

        BGMsource[index].Stop();
        BGMsource[index].clip = BGM[index];
        BGMsource[index].outputAudioMixerGroup = BGM_Mixer;
        BGMsource[index].Play();
    }

    /// <summary>
    /// There is no bounds check, so an index outside 0..1 throws IndexOutOfRangeException.
    /// </summary>
    public void StopBGM(int index)
    {
        BGMsource[index].Stop();
        BGMsource[index].clip = null;
    }

    /// <summary>
    /// Follows PlayBGM's rules for the sea pool: the index picks both clip and source, and a clip
    /// already on its source is not restarted.
    /// </summary>
    public void PlaySeaSound(int index) //BGM再生
    {
        if(0 > index || index >= SeaSound.Length || index >= SeaSoundsource.Length)
            return;

        if(SeaSoundsource[index].clip == SeaSound[index])
            return;//再度おなじくのBGMを流せないように

        SeaSoundsource[index].Stop();
        SeaSoundsource[index].clip = SeaSound[index];
        SeaSoundsource[index].outputAudioMixerGroup = SeaSound_Mixer;
        SeaSoundsource[index].Play();
    }

    public void StopSeaSound(int index)
    {
        SeaSoundsource[index].Stop();
        SeaSoundsource[index].clip = null;
    }

    /// <summary>
    /// Both BGM sources are addressed directly, so whichever of the two is playing gets paused.
    /// </summary>
    public void PauseBGM()
    {
        BGMsource[0].Pause();
        BGMsource[1].Pause();
    }

    public void UnPauseBGM()
    {
        BGMsource[0].UnPause();
        BGMsource[1].UnPause();
    }

    /// <summary>
    /// Volume is set to 0 before PlayBGM, then tweened to volume.BGM over fadetime. If that clip is
    /// already on the source, PlayBGM returns without restarting, so the running track dips to
    /// silence and rises again.
    /// </summary>
    public void PlayBGM_FadeIn(int index, float fadetime)
    {
        BGMsource[index].volume = 0;
        PlayBGM(index);
        BGMsource[index].DOFade(volume.BGM,fadetime);
    }



    /// <summary>
    /// Only the volume is tweened to 0; the source keeps playing with its clip assigned, so PlayBGM
    /// on that index returns early, while PlayBGM_FadeIn raises it again.
    /// </summary>
    public void StopBGM_FadeOut(int index, float fadetime)
    {
        BGMsource[index].DOFade(0, fadetime);
    }

    /// <summary>
    /// Sea counterpart of PlayBGM_FadeIn, fading up to volume.SeaSound.
    /// </summary>
    public void PlaySea_FadeIn(int index, float fadetime)
    {
        SeaSoundsource[index].volume = 0;
        PlaySeaSound(index);
        SeaSoundsource[index].DOFade(volume.SeaSound,fadetime);
    }

    public void StopSea_FadeOut(int index, float fadetime)
    {
        SeaSoundsource[index].DOFade(0, fadetime);
    }

    /// <summary>
    /// SetRelative makes the pitch argument an offset: a source at pitch 1 given 0.5 ends at 1.5
    /// after time seconds. No playback is started here.
    /// </summary>
    public void PlayBGM_PitchChange(int index, float pitch, float time)
    {
        BGMsource[index].DOPitch(pitch, time).SetRelative();
    }

    /// <summary>
    /// The index picks only the clip; it goes to the first of the 16 sources that is not playing,
    /// and a call while all 16 are busy plays nothing.
    /// </summary>
    public void PlaySE(int index)
    {
        if(0 > index || index >= SE.Length)
            return;
            for(int i = 0; i < SEsources.Length; i ++)
            {
                if(!SEsources[i].isPlaying)
                {
                    SEsources[i].clip = SE[index];
                    SEsources[i].outputAudioMixerGroup = SE_Mixer;
                    SEsources[i].Play();
                    return;
                }
            }



                        
    }

    /// <summary>
    /// Stops and clears every effect source, even mid-clip, which frees all of them for PlaySE.
    /// </summary>
    public void StopSE()
    {
        foreach(AudioSource source in SEsources)
        {
            source.Stop();
            source.clip = null;
        }
    }



    /// <summary>
    /// With one slot source, this plays only when the slot channel is silent; a call during a clip
    /// is ignored rather than cutting it off.
    /// </summary>
    public void PlaySlot(int index)
    {
        if(0 > index || index >= SlotSound.Length)
            return;
            for(int i = 0; i < SlotSoundSources.Length; i ++)
            {
                if(!SlotSoundSources[i].isPlaying)
                {
                    SlotSoundSources[i].clip = SlotSound[index];
                    SlotSoundSources[0].outputAudioMixerGroup = Slot_Mixer;
                    SlotSoundSources[i].outputAudioMixerGroup = Slot_Mixer;
                    SlotSoundSources[i].Play();
                    return;
                }
            }
    }

    public void StopSlotSound()
    {
        foreach(AudioSource source in SlotSoundSources)
        {
            source.Stop();
            source.clip = null;
        }
    }

    /// <summary>
    /// Limit clips use the SE mixer group, so the SE volume setting governs them; with one source,
    /// a call while one plays is dropped.
    /// </summary>
    public void PlayLimit(int index)
    {
        if(0 > index || index >= Limit.Length)
            return;
            for(int i = 0; i < LimitSources.Length; i ++)
            {
                if(!LimitSources[i].isPlaying)
                {
                    LimitSources[i].clip = Limit[index];
                    LimitSources[i].outputAudioMixerGroup = SE_Mixer;
                    LimitSources[i].Play();
                    return;
                }
            }
    }



    public void StopLimit()
    {
        foreach(AudioSource source in LimitSources)
        {
            source.Stop();
            source.clip = null;
        }
    }

    /// <summary>
    /// Same as PlayLimit, using the Limit2 clips and source, and also routed to the SE group.
    /// </summary>
    public void PlayLimit2(int index)
    {
        if(0 > index || index >= Limit2.Length)
            return;
            for(int i = 0; i < Limit2Sources.Length; i ++)
            {
                if(!Limit2Sources[i].isPlaying)
                {
                    Limit2Sources[i].clip = Limit2[index];
                    Limit2Sources[i].outputAudioMixerGroup = SE_Mixer;
                    Limit2Sources[i].Play();
                    return;
                }
            }
    }



    public void StopLimit2()
    {
        foreach(AudioSource source in Limit2Sources)
        {
            source.Stop();
            source.clip = null;
        }
    }
}
