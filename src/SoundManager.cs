/*
 * Plays sound effects and looping music through two AudioSources on one persistent instance.
 * Instance loads the SoundManager prefab from Resources on first access, keeps it across scene
 * loads and caches it. Every static helper goes through Instance, and the helpers that check for
 * null do nothing when no instance exists. The mute properties read as true when there is no
 * instance. RandomSound, when polled, switches to one of three background tracks at most once
 * every 20 seconds.
 */
using System;
using UnityEngine;

/*-------------------------------------------------------------------------------------*/
/// <summary>
/// Act as a singleton and manages audio playback
/// <para>Plays sounds from sources and allows for toggling of effects and sound in the options</para>
/// </summary>
public class SoundManager : MonoBehaviour {
	/// <summary>
	/// The <c>AudioSource</c> that holds sound effects
	/// </summary>
	public AudioSource	sourceSound;
	
	/// <summary>
	/// The <c>AudioSource</c> that holds music
	/// </summary>
	public AudioSource	sourceMusic;
	
	public AudioClip	clickBtnSound;
    public AudioClip    Yes;
    public AudioClip    No;
	
	/// <summary>
	/// The intro music
	/// </summary>
	public AudioClip introSound;
	
	/// <summary>
	/// The BG.
	/// </summary>
	public AudioClip bg1,bg2,bg3;
	
	/// <summary>
	/// The BG sounds.
	/// </summary>
	public AudioClip[] bgSounds;

    /// <summary>
    /// Image plays these through playOneShot for a wrong and a right answer.
    /// </summary>
    public AudioClip fail;
    public AudioClip win;

    public AudioClip delete;
    public AudioClip undo;

	void Start () {  
		reloadFromSettings();
	}

	public void onClickBtnSystem(){
		playOneShotClick();
    }

    /// <summary>
    /// Reading this without an instance reports muted, and setting it without one has no effect;
    /// mutedSound follows the same rule for effects.
    /// </summary>
    public static bool mutedMusic {
        get {
            if (Instance != null) {
                return Instance.sourceMusic.mute;
            }
            else 
                return  true;
        }
        set {
            if (Instance != null) {
                Instance.sourceMusic.mute = value;
		    }
        }
    }
    public static bool mutedSound
    {
        get
        {
            if (Instance != null)
            {
                return Instance.sourceSound.mute;
            }
            else
                return true;
        }
        set
        {
            if (Instance != null)
            {
                Instance.sourceSound.mute = value;
            }
        }
    }

    /*-------------------------------------------------------------------------------------*/
    // static stuff
    //-------------------------------------------------------------------------------------
    private static SoundManager					_instance;
    private static object _lock = new object();
    /// <summary>
    /// The lock lets only one caller create the instance. Unity's overloaded == treats a destroyed
    /// object as null, so access after destruction would load the prefab again.
    /// </summary>
    public static SoundManager Instance {
        get {
            lock (_lock){
                if ( _instance == null ){
                    UnityEngine.Object prefab = Resources.Load( "SoundManager" );
                    if ( prefab != null ){
                        GameObject clone = Instantiate( prefab ) as GameObject;
                        if( clone != null ){
                            _instance = clone.GetComponent<SoundManager>();
                            DontDestroyOnLoad(_instance.gameObject);
                        }
                    }
                }
                return _instance;
            }
        }
    }

    ///<summary>
    /// Reload our audio settings from the player preferences
    ///</summary>
	public static void reloadFromSettings() {
    }
    /// <summary>
    /// Plays the sound
    /// </summary>
    /// <param name='sound'>
    /// Sound clip to play
    /// </param>
    public static void playOneShot(AudioClip sound)
    {   
        if( Instance != null ) {
            // PlayOneShot mixes over clips that are already playing on the effects source rather
            // than replacing them.
            Instance.sourceSound.PlayOneShot(sound);
        }
    }
	public static void playOneShotClick()
    {   
        if( Instance != null ) {
            playOneShot(Instance.clickBtnSound);
        }
    }
	
	public static void playIntro(){
		if (Instance != null) {
			playMusic(Instance.introSound);
		}
	}
	
	public static void playBgRandom(){
		if (Instance != null) {
			// With int arguments, Range(0, 5) excludes 5 and gives 0 to 4. An index past the end
			// of bgSounds falls back to the intro: with three clips, 3 and 4 play the intro.
			int k = UnityEngine.Random.Range(0, 5);
			 if (k < Instance.bgSounds.Length) {
            
				playMusic(Instance.bgSounds[k]);
			} else {
				playMusic(Instance.introSound);
			}
		}
	}
	/// <summary>
    /// Plays the music.
    /// </summary>
    /// <param name='sound'>
    /// Sound.
    /// </param>
    public static void playMusic(AudioClip sound)
    {
        if (Instance != null)
        {
            // Setting the clip and calling Play replaces whatever music is playing. The loop flag
            // keeps it repeating until stopMusic is called or another clip is set.
            Instance.sourceMusic.loop =true;
            Instance.sourceMusic.clip = sound;
            Instance.sourceMusic.Play(); 
        }
    }
    public static void stopMusic() {
        if( Instance != null ) {
            Instance.sourceMusic.Stop();
        }
    }

    /// <summary>
    /// -1 means RandomSound has not run yet, so its first call only starts the 20-second timer.
    /// </summary>
    static float beginTime = -1f;
    public static void RandomSound()
    {
        if (beginTime == -1)
        {
            beginTime = Time.time;
            return;
        }
        if (Time.time - beginTime < 20)
        {
            return;
        }
        beginTime = Time.time;
        stopMusic();
        // Range(0, 3) gives 0, 1 or 2, so the default label only shares case 2's branch.
        int k = UnityEngine.Random.Range(0, 3);
        switch (k)
        {
            case 0:
                playMusic(Instance.bg1);
                break;
            case 1:
                playMusic(Instance.bg2);
                break;
            case 2:
            default:
                playMusic(Instance.bg3);
                break;
        }
    }
}
