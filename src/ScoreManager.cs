using UnityEngine;

/// <summary>
/// Persistent singleton for run kills, per-player coins and best scores kept in PlayerPrefs.
/// </summary>
public class ScoreManager : MonoBehaviour 
{
	#region PUBLIC FIELDS
	public static ScoreManager Instance;

	/// <summary>
	/// The combo start delta.
	/// </summary>
	public float comboStartDelta = 0.2f;
	
	/// <summary>
	/// The kill combo start time. If this value is higher than elapsed time, combo is active.
	/// </summary>
	public float comboStartTime;
	#endregion
	
	#region PRIVATE FIELDS
	/// <summary>
	/// The current score.
	/// </summary>
	private int currentScore;
	
	/// <summary>
	/// The best score.
	/// </summary>
	private int bestScore;
	
	/// <summary>
	/// The current score passed to the aftermath screen.
	/// </summary>
	public int currentScoreToAftermath;
	
	/// <summary>
	/// The total coins value of player.
	/// </summary>
	public int coinsOfPlayer;
	#endregion
	
	#region MONOBEHAVIOUR METHODS
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	private void Awake()
    {
		// Only the first instance survives scene loads, and later copies destroy themselves.
		if(Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    }
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
	{
		currentScore = 0;
	}
	
	#endregion
	
	#region INTERFACE METHODS
	
	/// <summary>
	/// Gets the current score.
	/// </summary>
	/// <returns>
	/// The current score.
	/// </returns>
	public int getCurrentScore()
	{
		return currentScore;
	}
	
	/// <summary>
	/// Adds the current score.
	/// </summary>
	/// <param name='newScoreValueToAdd'>
	/// New score value to add.
	/// </param>
	public void addCurrentScore(int newScoreValueToAdd)
	{
		currentScore += newScoreValueToAdd;
	}
	
	/// <summary>
	/// Resets the current score.
	/// </summary>
	public void resetCurrentScore()
	{
		currentScore = 0;
	}
	
	/// <summary>
	/// Gets the best score by level_player name.
	/// </summary>
	/// <returns>
	/// The best score by level_player name.
	/// </returns>
	/// <param name='playerName'>
	/// Player name.
	/// </param>
	/// <param name='levelName'>
	/// Level name.
	/// </param>
	public int getBestScoreByLevel_PlayerName(string playerName, string levelName, string difficulty)
	{
		// The key is player_level_difficulty followed by bestScore, with 0 when unsaved. The value
		// is also cached in bestScore.
		bestScore = PlayerPrefs.GetInt(playerName+"_"+levelName+"_"+difficulty+"bestScore", 0);
		
		return bestScore;
	}
	
	/// <summary>
	/// Saves the best score prefs by level_player name.
	/// </summary>
	/// <param name='playerName'>
	/// Player name.
	/// </param>
	/// <param name='levelName'>
	/// Level name.
	/// </param>
	public void SaveBestScorePrefsByLevel_PlayerName(string playerName, string levelName, string difficulty)
	{
		// Compares against the record of the same key that it writes.
		if(currentScore>getBestScoreByLevel_PlayerName(playerName, levelName, difficulty))
		{
			PlayerPrefs.SetInt(playerName+"_"+levelName+"_"+difficulty+"bestScore", currentScore);	
		}
		// The aftermath copy is set whether or not a new record was made.
		currentScoreToAftermath = currentScore;
		
	}
	
	/// <summary>
	/// Displaies the best score.
	/// </summary>
	public void DisplayBestScore()
	{
		//Display a BestScore in player select screen
		iGUICode_PlayerSelectScreen.getInstance().lblBestScore.label.text = "Best Kills : " + getBestScoreByLevel_PlayerName(GameController.Instance.getPlayerName(), GameController.Instance.getLevelName(), GameController.Instance._difficulty);
	}
	
	/// <summary>
	/// Gets the total coins.
	/// </summary>
	/// <returns>
	/// The total coins.
	/// </returns>
	public int getTotalCoins()
	{
		// Coins are stored per player under name_coins, 0 when never saved, and are cached in
		// coinsOfPlayer.
		coinsOfPlayer = PlayerPrefs.GetInt(GameController.Instance.getPlayerName()+"_coins",0);
		return coinsOfPlayer;
	}
	
	/// <summary>
	/// Sets the total coins.
	/// </summary>
	/// <param name='coinsValue'>
	/// Coins value.
	/// </param>
	public void setTotalCoins(int coinsValue)
	{
		PlayerPrefs.SetInt(GameController.Instance.getPlayerName()+"_coins",coinsValue);	
	}
	
	/// <summary>
	/// Calculates the coins.
	/// </summary>
	/// <returns>
	/// The coins.
	/// </returns>
	/// <param name='playerName'>
	/// Player name.
	/// </param>
	/// <param name='kill'>
	/// Kill.
	/// </param>
	/// <param name='endurance'>
	/// Endurance.
	/// </param>
	public int CalculateCoins(string playerName, int kill, float endurance)
	{
		// Adds 10 coins per kill to the stored total and saves it. A non-positive sum is saved as
		// 0 but returned unchanged.
		coinsOfPlayer = getTotalCoins();
		coinsOfPlayer += kill*10;
		
		if(coinsOfPlayer >0)
	    {
	      PlayerPrefs.SetInt(playerName+"_coins", coinsOfPlayer);		
	    }
	    else
	    {
	      PlayerPrefs.SetInt(playerName+"_coins", 0);
	    }
		
		return coinsOfPlayer;
	}
	
	/// <summary>
	/// Removes the coins.
	/// </summary>
	/// <returns>
	/// The coins.
	/// </returns>
	/// <param name='playerName'>
	/// Player name.
	/// </param>
	public int removeCoins(string playerName)
	{
		// Deducts three times price×multiplier from the cached coinsOfPlayer, not the saved value.
		// With a price of 100 and multiplier 1, 250 coins drop to 0.
		coinsOfPlayer -= 3 * GameController.Instance.healthValueInCoinsOfPlayer * GameController.Instance.healthValueInCoinsMultiplier;	
		
		if(coinsOfPlayer >0)
	    {
	      PlayerPrefs.SetInt(playerName+"_coins", coinsOfPlayer);		
	    }
	    else
	    {
	      PlayerPrefs.SetInt(playerName+"_coins", 0);
		  coinsOfPlayer = 0;
	    }
		return coinsOfPlayer;
	}
	
	/// <summary>
	/// Resets coins for PlayerJin only.
	/// </summary>
	public void ResetPlayerScoreForTestingPurposes()
	{
		PlayerPrefs.SetInt("PlayerJin_coins",0);
		coinsOfPlayer = PlayerPrefs.GetInt("PlayerJin_coins",0);
	
	}
	#endregion
}
