/*
 * Plays looping background music and one-shot sound effects from one object that survives scene
 * loads. Awake keeps the first instance and destroys any later copy. Music plays on the
 * inspector-assigned _audioSource, while effects play on the AudioSource that Start fetches from
 * this object. PlayMusic picks a clip by enum value, and it plays the clip only when the matching
 * PlayerPrefs mute key reads 0. StopMusic and StopSound each halt one of those sources.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GTSoundManager : MonoBehaviour
{
    
    public enum SoundName
    {
        MMMUSIC,
        GPMusic,
        BTNClickSFX,
        GameOverSFX,
        GameCmpltSFX,
        ScreamSoundSFX,
        TypingSoundSFX,
        PurchaseSFX
    }
   
    /// <summary>
    /// Shared handle to the surviving manager, set by the first Awake to run.
    /// </summary>
    public static GTSoundManager instance_;
   
    
 
    public AudioSource _audioSource;
    /// <summary>
    /// Assigned only in Start, so effect cases of PlayMusic need Start to have run on this object
    /// first.
    /// </summary>
    AudioSource audioSource_Sounds;
    
    public AudioClip MMMusic;
    public AudioClip GPMusic;
    public AudioClip BTNClickSFX;
    public AudioClip GameOverSFX;
    public AudioClip GameCmpltSFX;
    public AudioClip ScreamSoundSFX;
    public AudioClip TypingSoundSFX;
    public AudioClip PurchaseSFX;


    
    public void Awake()
    {
        // A scene that brings its own copy of this object meets an existing instance here, and the
        // copy is destroyed so only one manager keeps playing.
        if (instance_ == null)
        {
            DontDestroyOnLoad(this.gameObject);
            instance_ = this;
        }
        else if (instance_ != this)
        {
            Destroy(this.gameObject);
        }
    }

   

    // Start is called before the first frame update
    void Start()
    {
        audioSource_Sounds = GetComponent<AudioSource>();
        
    }

    // Update is called once per frame
    void Update()
    {
       

        
    }

    public void PlayMusic(SoundName name)
    {
        switch (name)
        {
            case SoundName.MMMUSIC:
                _audioSource.clip = MMMusic;
                _audioSource.loop = true;
                // A missing key reads as 0, so music plays by default. The clip and loop flag are
                // set even when muted.
                if (PlayerPrefs.GetInt(Constants.kKEYISMUSICMUTE, 0) == 0)
                {
                    _audioSource.Play();
                }
                    break;
            case SoundName.GPMusic:
                _audioSource.clip = GPMusic;
                _audioSource.loop = true;
                if (PlayerPrefs.GetInt(Constants.kKEYISMUSICMUTE, 0) == 0)
                {
                    _audioSource.Play();
                }
                break;
            case SoundName.BTNClickSFX:
                // Effects share one source, so starting any effect replaces whichever effect is
                // still sounding.
                audioSource_Sounds.clip = BTNClickSFX;
                audioSource_Sounds.loop = false;
                if (PlayerPrefs.GetInt(Constants.kKEYISSOUNDMUTE, 0) == 0)
                {
                    audioSource_Sounds.Play();
                }
                break;
            case SoundName.PurchaseSFX:
                audioSource_Sounds.clip = PurchaseSFX;
                audioSource_Sounds.loop = false;
                if (PlayerPrefs.GetInt(Constants.kKEYISSOUNDMUTE, 0) == 0)
                {
                    audioSource_Sounds.Play();
                }

                break;
            case SoundName.GameOverSFX:
                audioSource_Sounds.clip = GameOverSFX;
                audioSource_Sounds.loop = false;
                if (PlayerPrefs.GetInt(Constants.kKEYISSOUNDMUTE, 0) == 0)
                {
                    audioSource_Sounds.Play();
                }
                break;
            case SoundName.GameCmpltSFX:
                audioSource_Sounds.clip = GameCmpltSFX;
                audioSource_Sounds.loop = false;
                if (PlayerPrefs.GetInt(Constants.kKEYISSOUNDMUTE, 0) == 0)
                {
                    audioSource_Sounds.Play();
                }
                break;
            case SoundName.ScreamSoundSFX:
                audioSource_Sounds.clip = ScreamSoundSFX;
                audioSource_Sounds.loop = false;
                if (PlayerPrefs.GetInt(Constants.kKEYISSOUNDMUTE, 0) == 0)
                {
                    audioSource_Sounds.Play();
                }
                break;
            case SoundName.TypingSoundSFX:
                audioSource_Sounds.clip = TypingSoundSFX;
                audioSource_Sounds.loop = false;
                // Play is skipped while the effects source is busy, so rapid repeated typing calls
                // do not restart the clip on every call.
                if (PlayerPrefs.GetInt(Constants.kKEYISSOUNDMUTE, 0) == 0 && !audioSource_Sounds.isPlaying)
                {
                    audioSource_Sounds.Play();
                }
                break;
            
        }


    }

    public void StopMusic()
    {
       
       // Only halts the music source, and its clip stays assigned.
       _audioSource.Stop();
    }

    public void StopSound()
    {

        // Stops whichever effect clip was last assigned.
        audioSource_Sounds.Stop();
    }

}
