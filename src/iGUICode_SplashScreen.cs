/*
 * Holds the splash screen's iGUI root and exposes the most recently awakened instance through
 * getInstance.
 */
using UnityEngine;
using iGUI;

public partial class iGUICode_SplashScreen : MonoBehaviour
{
	[HideInInspector]public iGUI.iGUIRoot root1;
	
	private static iGUICode_SplashScreen instance;
	
	void  Awake()
	{
		instance = this;
	}
	
	public static iGUICode_SplashScreen getInstance()
	{
		return instance;
	}
}
