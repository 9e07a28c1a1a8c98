/*
 * Plays a scene's entrance animation once, in Start. On MenuScreen it moves the katana object
 * along the KatanaIn path in 0.3 seconds, with cut and blood sounds. On AftermathScreen it moves
 * both clan emblems along their own paths, with gong and blood sounds. Any other scene gets no
 * animation.
 */
using UnityEngine;

public class iTweenMenuScreenKatanaMove : MonoBehaviour {
	GameObject katana;
	GameObject ImgCurrentClanSymbol;
	GameObject ImgBestClanSymbol;

	void Start ()
	{



		switch(Application.loadedLevelName)
		{
		case("MenuScreen"):
		{

			katana = GameObject.Find("katana");
			iTween.MoveTo(katana.gameObject,iTween.Hash("path",iTweenPath.GetPath("KatanaIn"),"time",0.3f));
		
			SoundEffectManager.Instance.PlayPlayerCutSound();
			SoundEffectManager.Instance.PlayBloodSplashSound();
		
			break;

		}

		case("AftermathScreen"):
		{
			ImgCurrentClanSymbol = GameObject.Find("ImgCurrentClanSymbol");
			ImgBestClanSymbol = GameObject.Find("ImgBestClanSymbol");

			// Both emblem tweens start in the same Start call with the same 0.3-second time, so
			// they move together.
			iTween.MoveTo(ImgCurrentClanSymbol.gameObject,iTween.Hash("path",iTweenPath.GetPath("ClanSymbolIn1"),"time",0.3f));

			SoundEffectManager.Instance.PlayGongSound();

			iTween.MoveTo(ImgBestClanSymbol.gameObject,iTween.Hash("path",iTweenPath.GetPath("ClanSymbolIn2"),"time",0.3f));
			SoundEffectManager.Instance.PlayBloodSplashSound();
			break;
		}

		}
	}
}
