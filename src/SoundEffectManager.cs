using UnityEngine;


/// <summary>
/// Sound effect manager.
/// </summary>
public class SoundEffectManager : MonoBehaviour
{
	#region PUBLIC FIELDS
	
	/// <summary>
	/// The instance.
	/// </summary>
	public static SoundEffectManager Instance;
	
	/// <summary>
	/// The intro outro audio source.
	/// </summary>
	public AudioSource introOutroAudioSource;
	
	/// <summary>
	/// The blood splash audio source.
	/// </summary>
	public AudioSource bloodSplashAudioSource;

	/// <summary>
	/// The hurt audio source.
	/// </summary>
	public AudioSource hurtAudioSource;
	
	/// <summary>
	/// The hurt player audio source.
	/// </summary>
	public AudioSource hurtPlayerAudioSource;
	
	/// <summary>
	/// The effects audio source.
	/// </summary>
	public AudioSource effectsAudioSource;
	
	/// <summary>
	/// The environment audio source.
	/// </summary>
	public AudioSource environmentAudioSource;
	
	/// <summary>
	/// The player cut audio source.
	/// </summary>
	public AudioSource playerCutAudioSource;
	
	/// <summary>
	/// The enemy throw audio source.
	/// </summary>
	public AudioSource enemyThrowAudioSource;
	
	/// <summary>
	/// The music audio source.
	/// </summary>
	public AudioSource musicAudioSource;
	
	/// <summary>
	/// The menu music audio source.
	/// </summary>
	public AudioSource menuMusicAudioSource;
	
	/// <summary>
	/// The weapon clash audio source.
	/// </summary>
	public AudioSource weaponClashAudioSource;
	
	/// <summary>
	/// The buttons audio source.
	/// </summary>
	public AudioSource buttonsAudioSource;
	
	/// <summary>
	/// The draw sword audio source.
	/// </summary>
	public AudioSource drawSwordAudioSource;
	
	public AudioSource heartBeatAudioSource;
	
	/// <summary>
	/// The move audio source.
	/// </summary>
	public AudioSource moveAudioSource;
	
	public AudioSource playerMoveAudioSource;
	public AudioSource gongAudioSource;
	
	/// <summary>
	/// The intro outro clips.
	/// </summary>
	public AudioClip[] introOutroClips;

	/// <summary>
	/// The blood splash clips.
	/// </summary>
	public AudioClip[] bloodSplashClips;

	/// <summary>
	/// The hurt clips.
	/// </summary>
	public AudioClip[] hurtClips;
	
	/// <summary>
	/// The hurt player clips.
	/// </summary>
	public AudioClip[] hurtPlayerClips;
	
	/// <summary>
	/// The effects clips.
	/// </summary>
	public AudioClip[] effectsClips;
	
	/// <summary>
	/// The environment clips.
	/// </summary>
	public AudioClip[] environmentClips;
	
	/// <summary>
	/// The player cut clips.
	/// </summary>
	public AudioClip[] playerCutClips;
	
	/// <summary>
	/// The enemy throw clips.
	/// </summary>
	public AudioClip[] enemyThrowClips;
	
	/// <summary>
	/// The music clips.
	/// </summary>
	public AudioClip[] musicClips;
	
	/// <summary>
	/// The menu music clips.
	/// </summary>
	public AudioClip[] menuMusicClips;
	
	/// <summary>
	/// The weapon clash clips.
	/// </summary>
	public AudioClip[] weaponClashClips;
	
	/// <summary>
	/// The buttons clips.
	/// </summary>
	public AudioClip[] buttonsClips;
	
	/// <summary>
	/// The draw sword clips.
	/// </summary>
	public AudioClip[] drawSwordClips;
	
	public AudioClip[] heartBeatClips;

	/// <summary>
	/// The move clips.
	/// </summary>
	public AudioClip[] moveClips;
	
	public AudioClip[] playerMoveClips;
	public AudioClip[] gongClips;
	#endregion
	
	
	#region MONOBEHAVIOUR METHODS
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
    {
		// Only the first instance survives. Its AudioSources persist across scenes, so music can
		// carry over a load.
		if(Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
	
	// Use this for initialization
	void Start () 
	{
		// Each clip array needs at least one entry. Random.Range with int bounds excludes the
		// maximum, so an empty array still yields index 0 and throws.
		enemyThrowAudioSource.clip = enemyThrowClips[Random.Range(0, enemyThrowClips.Length)];
		playerCutAudioSource.clip=playerCutClips[Random.Range(0, playerCutClips.Length)];
		musicAudioSource.clip=musicClips[Random.Range(0, musicClips.Length)];
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () 
	{
	
	}
	
	#endregion
	
	public void SetPlayerCutVolume(float vol)
	{
		// The volume stays in effect until the next call.
		playerCutAudioSource.volume=vol;	
	}
	
	
	#region PLAY SOUND EFFECT METHODS

	/// <summary>
	/// Plaies the intro outro sound.
	/// </summary>
	public void PlayIntroOutroSound()
	{
	}

	/// <summary>
	/// Plays once. loop is cleared because the same source is not otherwise reset.
	/// </summary>
	public void PlayGongSound()
	{
		gongAudioSource.clip = gongClips[Random.Range(0, gongClips.Length)];
		gongAudioSource.loop = false;
		gongAudioSource.Play();	
	}
	
	/// <summary>
	/// Loops until StopHeartBeatSound is called.
	/// </summary>
	public void PlayHeartBeatSound()
	{
		heartBeatAudioSource.clip = heartBeatClips[Random.Range(0, heartBeatClips.Length)];
		heartBeatAudioSource.loop = true;
		heartBeatAudioSource.Play();	
	}
	
	public void StopHeartBeatSound()
	{
		heartBeatAudioSource.Stop();	
	}
	
	/// <summary>
	/// Plaies the blood splash sound.
	/// </summary>
	public void PlayBloodSplashSound()
	{
		// Each call picks a random clip. Play restarts the source, cutting off anything already
		// playing on it.
		bloodSplashAudioSource.clip=bloodSplashClips[Random.Range(0, bloodSplashClips.Length)];
		bloodSplashAudioSource.Play();
	}

	/// <summary>
	/// Plaies the hurt sound.
	/// </summary>
	public void PlayHurtSound()
	{
		hurtAudioSource.clip=hurtClips[Random.Range(0, hurtClips.Length)];
		hurtAudioSource.Play();
	}
	
	/// <summary>
	/// Plaies the hurt player sound.
	/// </summary>
	public void PlayHurtPlayerSound()
	{
		// Player hurt sounds use their own source, so they never cut off enemy hurt sounds.
		hurtPlayerAudioSource.clip=hurtPlayerClips[Random.Range(0, hurtPlayerClips.Length)];
		hurtPlayerAudioSource.Play();
	}
	
	/// <summary>
	/// Plaies the effects sound.
	/// </summary>
	public void PlayEffectsSound()
	{
		effectsAudioSource.clip=effectsClips[Random.Range(0, effectsClips.Length)];
		effectsAudioSource.Play();
	}
	
	/// <summary>
	/// Plaies the environment sound.
	/// </summary>
	public void PlayEnvironmentSound()
	{
	}
	
	/// <summary>
	/// Plaies the player cut sound.
	/// </summary>
	public void PlayPlayerCutSound()
	{
		// Re-picks the clip that Start chose, so every cut can sound different.
		playerCutAudioSource.clip=playerCutClips[Random.Range(0, playerCutClips.Length)];
		playerCutAudioSource.Play();	
	}
	
	/// <summary>
	/// Plaies the enemy throw sound.
	/// </summary>
	public void PlayEnemyThrowSound()
	{
		// Re-picks the clip that Start chose, so every throw can sound different.
		enemyThrowAudioSource.clip = enemyThrowClips[Random.Range(0, enemyThrowClips.Length)];
		enemyThrowAudioSource.Play();	
	}
	
	/// <summary>
	/// Plaies the weapon clash sound.
	/// </summary>
	public void PlayWeaponClashSound()
	{
		weaponClashAudioSource.clip=weaponClashClips[Random.Range(0, weaponClashClips.Length)];
		weaponClashAudioSource.Play();
	}
	
	/// <summary>
	/// Plaies the draw sword sound.
	/// </summary>
	public void PlayDrawSwordSound()
	{
		drawSwordAudioSource.clip=drawSwordClips[Random.Range(0, drawSwordClips.Length)];
		drawSwordAudioSource.Play();
	}
	
	/// <summary>
	/// Plaies the spy move sound.
	/// </summary>
	public void PlaySpyMoveSound()
	{
		// Spy steps loop at 1.5× pitch, which also plays them faster, until StopSpyMoveSound.
		moveAudioSource.clip=moveClips[Random.Range(0, moveClips.Length)];
		moveAudioSource.pitch = 1.5f;
		moveAudioSource.loop = true;
		moveAudioSource.Play();	
	}
	
	/// <summary>
	/// Stops the spy move sound.
	/// </summary>
	public void StopSpyMoveSound()
	{
		moveAudioSource.Stop();
	}
	
	/// <summary>
	/// Loops until StopPlayerMoveSound. Callers check isPlaying first so the loop is not restarted
	/// every frame.
	/// </summary>
	public void PlayPlayerMoveSound()
	{
		playerMoveAudioSource.clip=playerMoveClips[Random.Range(0, playerMoveClips.Length)];
		playerMoveAudioSource.loop = true;
		playerMoveAudioSource.Play();	
	}
	
	/// <summary>
	/// Stops the Player move sound.
	/// </summary>
	public void StopPlayerMoveSound()
	{
		playerMoveAudioSource.Stop();
	}

	/// <summary>
	/// Plaies the music sound.
	/// </summary>
	public void PlayMusicSound()
	{
		musicAudioSource.loop = true;
		// Volume is read from settings each time music starts, so changes apply on the next start.
		musicAudioSource.volume=GameController.Instance.getMusicVolume();
		musicAudioSource.clip=musicClips[Random.Range(0, musicClips.Length)];
		musicAudioSource.Play();	
			
	}

	/// <summary>
	/// Plaies the menu music sound.
	/// </summary>
	public void PlayMenuMusicSound()
	{
		menuMusicAudioSource.loop = true;
		// Menu music uses its own source, so stopping game music leaves it untouched.
		menuMusicAudioSource.volume=GameController.Instance.getMusicVolume();
		menuMusicAudioSource.clip = menuMusicClips[Random.Range(0, menuMusicClips.Length)];
		menuMusicAudioSource.Play();	
	}
	
	/// <summary>
	/// Plaies the buttons sound.
	/// </summary>
	public void PlayButtonsSound()
	{
		buttonsAudioSource.clip=buttonsClips[Random.Range(0, buttonsClips.Length)];
		buttonsAudioSource.Play();	
	}

	#endregion

	#region STOP SOUND EFFECT METHODS

	/// <summary>
	/// Stops the menu music sound.
	/// </summary>
	public void StopMenuMusicSound()
	{
		menuMusicAudioSource.Stop();
	}

	public void StopMusicSound()
	{
		musicAudioSource.Stop();
	}
	
	#endregion
}
