/*
 * Fades the splash image in from transparent while an effects sound plays, then after three
 * seconds loads the Loading scene with MenuScreen stored as GameController.nextScene.
 */
using UnityEngine;
using System.Collections;

public class SplashToMenu : MonoBehaviour 
{
	public GameObject img;
	
	void Start () 
	{
		img.transform.renderer.material.color = new Color(img.transform.renderer.material.color.r, 
														  img.transform.renderer.material.color.g,
														  img.transform.renderer.material.color.b, 0);
		
		StartCoroutine(MenuDelay());
		StartCoroutine(FadeIn(100f));
	}
	
	IEnumerator MenuDelay()
	{
		SoundEffectManager.Instance.PlayEffectsSound();
		GameController.nextScene = "MenuScreen";
		yield return new WaitForSeconds(3f);
		Application.LoadLevel("Loading");
	}
	
	IEnumerator FadeIn(float time)
	{
		SoundEffectManager.Instance.PlayEffectsSound();
		GameController.nextScene = "MenuScreen";
		float alfa = 0f;
		while(time >= 0)
		{
			// Alpha rises by 1/time each frame, not each second: with time 100 the first frames
			// add about 0.01 each, and each step grows as time counts down.
			alfa += 1.0f/time;
			time -=Time.deltaTime;
			img.transform.renderer.material.color = new Color(img.transform.renderer.material.color.r, 
															  img.transform.renderer.material.color.g,
															  img.transform.renderer.material.color.b, alfa);
			yield return null;
		}
	}
}
