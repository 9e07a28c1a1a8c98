using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Persistent singleton that holds health for the current run and reads or writes each player's
/// default health in PlayerPrefs.
/// </summary>
public class HealthManager : MonoBehaviour 
{
	#region PUBLIC FIELDS
	/// <summary>
	/// The instance.
	/// </summary>
	public static HealthManager Instance;
	#endregion
	
	
	#region PRIVATE FIELDS
	
	/// <summary>
	/// The player current health.
	/// </summary>
	private int playerCurrentHealth;
	
	/// <summary>
	/// The player default health.
	/// </summary>
	private int playerDefaultHealth;
	
	/// <summary>
	/// The player health table.
	/// </summary>
	private static Dictionary<string, int> playerHealthTable;
	
	/// <summary>
	/// The player default health table.
	/// </summary>
	private static Dictionary<string, int> playerDefaultHealthTable;	
	
	#endregion
	
	
	#region MONOBEHAVIOUR METHODS
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
    {
		// Only the first instance survives. A copy brought in by a later scene destroys itself, so
		// health carries across scene loads.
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
			
	}

	#endregion

	
	#region INTERFACE METHODS
	
	/// <summary>
	/// Gets the player default health.
	/// </summary>
	/// <returns>
	/// The player default health.
	/// </returns>
	public int getPlayerDefaultHealth(string _playerName)
	{
		switch(_playerName)
		{
			case("PlayerJin"):
				// Default health is stored per player and falls back to 5 when the key has never
				// been written.
				playerDefaultHealth = PlayerPrefs.GetInt("PlayerJin_Health", 5);
				return playerDefaultHealth;
				
			case("PlayerMugen"):
				playerDefaultHealth = PlayerPrefs.GetInt("PlayerMugen_Health", 7);
				return playerDefaultHealth;
				
			// Any other name returns the default cached by the last successful call.
			default:
				return playerDefaultHealth;
		}
	}
	
	/// <summary>
	/// Adds to default health.
	/// </summary>
	/// <param name='newHealthToAdd'>
	/// New health to add.
	/// </param>
	/// <param name='playerName'>
	/// Player name.
	/// </param>
	public void addToDefaultHealth(int newHealthToAdd, string playerName)
	{
		// Adds to the cached default, so getPlayerDefaultHealth must have run for the same player
		// first. For example, a cached 5 plus 2 stores 7. Other names write nothing.
		switch(playerName)
		{
			case("PlayerJin"):
				PlayerPrefs.SetInt("PlayerJin_Health", playerDefaultHealth+newHealthToAdd);
				break;
			
			case("PlayerMugen"):
				PlayerPrefs.SetInt("PlayerMugen_Health", playerDefaultHealth+newHealthToAdd);
				break;
		}
	}
	
	/// <summary>
	/// Adds the player current health in game.
	/// </summary>
	/// <param name='newHealthValue'>
	/// New health value.
	/// </param>
	public void addPlayerCurrentHealthInGame(int newHealthValue)
	{
		playerCurrentHealth = playerCurrentHealth + newHealthValue;
	}
	
	/// <summary>
	/// Removes the player current health system in game.
	/// </summary>
	/// <param name='newHealthValue'>
	/// New health value.
	/// </param>
	public void removePlayerCurrentHealthInGame(int newHealthValue)
	{
		// Damage is only applied while health is above zero. A hit of 3 on 2 leaves -1, and the
		// next call clamps it to 0.
		if(playerCurrentHealth>0)
		{
			playerCurrentHealth = playerCurrentHealth - newHealthValue;	
		}
		else
		{
			playerCurrentHealth = 0;
		}
	}
	
	/// <summary>
	/// Gets the current health value in game.
	/// </summary>
	/// <returns>
	/// The current health value in game.
	/// </returns>
	public int getCurrentHealthInGame()
	{
		return playerCurrentHealth;
	}
	
	public void ResetPlayerHealthForTestingPurposes()
	{
		PlayerPrefs.SetInt("PlayerJin_Health", 5);	
	}
	
	public int getHealthValueInReturnOfScore(int totalScore)
	{
		// Integer division, so 250 coins at a price of 100 give 2. A price of 0 throws
		// DivideByZeroException.
		return totalScore/GameController.Instance.healthValueInCoinsOfPlayer;	
	}
	
	#endregion
}
