/*
 * Entering the menu stops any level music, player footsteps or spy move loop still playing on the
 * persistent sound manager, then starts looping menu music.
 */
using UnityEngine;

public class MenuLevelController : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		if(SoundEffectManager.Instance.musicAudioSource.isPlaying)
		{
			SoundEffectManager.Instance.StopMusicSound();
		}
		
		if(SoundEffectManager.Instance.playerMoveAudioSource.isPlaying)
		{
			SoundEffectManager.Instance.StopPlayerMoveSound();	
		}
		
		if(SoundEffectManager.Instance.moveAudioSource.isPlaying)
		{
			SoundEffectManager.Instance.StopSpyMoveSound();	
		}
		
		SoundEffectManager.Instance.PlayMenuMusicSound();
	}
}
