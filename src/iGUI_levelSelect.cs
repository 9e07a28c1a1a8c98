/*
 * Two iGUI actions run when a slide panel changes. Each plays the draw-sword sound unless that
 * sound is already playing, and refreshes the matching label on the player-select screen instance.
 */
using UnityEngine;
using iGUI;

public class iGUIslidePanelLevelAction : iGUIAction
{
	

	public override void act(iGUIElement caller)
	{
		if(!SoundEffectManager.Instance.drawSwordAudioSource.isPlaying)
		{
			SoundEffectManager.Instance.PlayDrawSwordSound();
		}
	
		iGUICode_PlayerSelectScreen.getInstance().DisplayBestScoreInLevelSelect();
	}
}


public class iGUIslidePanelPlayerAction : iGUIAction
{
	
	
	public override void act(iGUIElement caller)
	{

		// Refreshes the health label before the sound, the reverse order of the level action.
		iGUICode_PlayerSelectScreen.getInstance().DisplayHealthInPlayerSelect();
		if(!SoundEffectManager.Instance.drawSwordAudioSource.isPlaying)
		{
			SoundEffectManager.Instance.PlayDrawSwordSound();
		}
	}
}
