/*
 * Keeps one instance alive across scene loads and counts in PlayerPrefs how often the game has
 * started and how often levels were entered.
 */
using UnityEngine;

public class AdvertiseManager : MonoBehaviour
{
	public static AdvertiseManager Instance;
	
	private int oyunaGirisSayisi;
	private int levelaGirisSayisi;

	void Awake ()
	{
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		else
		{
			Instance = this;
		}
		DontDestroyOnLoad(gameObject);
	}
	
	// Use this for initialization
	void Start ()
	{
		// Adds one to the stored launch count each time the surviving instance starts.
		oyunaGirisSayisi = PlayerPrefs.GetInt("oyunaGirisSayisi",0);
		oyunaGirisSayisi++;
		PlayerPrefs.SetInt("oyunaGirisSayisi",oyunaGirisSayisi);
	}
	
	public int getOyunaGirisSayisi()
	{
		oyunaGirisSayisi = PlayerPrefs.GetInt("oyunaGirisSayisi",1);
		return oyunaGirisSayisi;
	}
	
	public int getLevelaGirisSayisi()
	{
		levelaGirisSayisi = PlayerPrefs.GetInt("levelaGirisSayisi",1);
		return levelaGirisSayisi;
	}
	
	public void setLevelaGirisSayisi()
	{	
		// Increments the cached field rather than the stored value, so the saved count builds on
		// whatever getLevelaGirisSayisi or an earlier call last left in memory.
		levelaGirisSayisi++;
		PlayerPrefs.SetInt("levelaGirisSayisi",levelaGirisSayisi);
	}
}
