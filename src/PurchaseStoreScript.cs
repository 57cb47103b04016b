using UnityEngine;

/// <summary>
/// I Saved powerups level data in my purchase store script.
/// </summary>


public class PurchaseStoreScript : MonoBehaviour 
{
	ScoreManager scoreManager;

	/// <summary>
	/// The Deduct methods read scoreManager, so they need this Start to have run first.
	/// </summary>
	void Start()
	{
		scoreManager = gameObject.GetComponent<ScoreManager>();
	}

	void SetMagnetTimeLevel(int level)
	{
		PlayerPrefs.SetInt("MAGNET",level);
	}

	public int GetMagnetTimeLevel()
	{
		return PlayerPrefs.GetInt("MAGNET");
	}
	
	/// <summary>
	/// Adds to the stored level only while that level is below 5, and ignores negative input. Steps
	/// of 1 stop at 5, but a larger step can pass it, e.g. 4 + 3 = 7.
	/// </summary>
	public void SaveMagnetLevel(int level)
	{
		if(level >=0 && GetMagnetTimeLevel() < 5)
		{
			level = level + GetMagnetTimeLevel();

			SetMagnetTimeLevel(level);
		}
	}
	
	
	void SetShieldTimeLevel(int level)
	{
		PlayerPrefs.SetInt("SHIELD",level);
	}
	
	public int GetShieldTimeLevel()
	{
		return PlayerPrefs.GetInt("SHIELD");
	}
	public void SaveShieldLevel(int level)
	{
		if(level >=0 && GetShieldTimeLevel() < 5)
		{
			level = level + GetShieldTimeLevel();
			
			SetShieldTimeLevel(level);
		}
	}
	
	/// <summary>
	/// Requires more than 2 coins and a balance that stays at or above 0 after paying. At magnet
	/// level 5 nothing is charged. For example, 300 coins and a price of 2 save 298 and raise the
	/// level by 1.
	/// </summary>
	public void DeductCoinsMagnet(int _coins)
	{
		//User has to have atleast 3 coins to deduct his coins.
		if(scoreManager.GetCoins() > 2)
		{
			int price = _coins;
			//deduction of coins e.g:- if user has 300 and magnet requires 2 then 
			//300-2 = 298 is the answer so return 298 coins back to the function for deduction.
			_coins = scoreManager.GetCoins() - _coins; 
			//Make sure deduction from users coin is not below zero
			if(_coins >= 0 && GetMagnetTimeLevel() < 5)
			{
				CalculateCoinsForNinthMission(price);
				scoreManager.SetCoins(_coins);
				SaveMagnetLevel(1);
			}
		}
	}
	
	
	
	/// <summary>
	/// Same charging rules as DeductCoinsMagnet, applied to the shield level.
	/// </summary>
	public void DeductCoinsShield(int _coins)
	{
		//User has to have atleast 3 coins to deduct his coins.
		if(scoreManager.GetCoins() > 2)
		{
			int price = _coins;
			//deduction of coins e.g:- if user has 300 and magnet requires 2 then 
			//300-2 = 298 is the answer so return 298 coins back to the function for deduction.
			_coins = scoreManager.GetCoins() - _coins; 
			//Make sure deduction from users coin is not below zero
			
			if(_coins >= 0 && GetShieldTimeLevel() < 5)
			{
				scoreManager.SetCoins(_coins);
				CalculateCoinsForNinthMission(price);

				SaveShieldLevel(1);
			}
		}
	}
	void SetCoinDoubleTimeLevel(int level)
	{
		PlayerPrefs.SetInt("CoinDoubler",level);
	}
	
	public int GetCoinDoubleTimeLevel()
	{
		return PlayerPrefs.GetInt("CoinDoubler");
	}
	public void SaveCoinDoubleLevel(int level)
	{
		if(level >=0 && GetCoinDoubleTimeLevel() < 5)
		{
			level = level + GetCoinDoubleTimeLevel();
			
			SetCoinDoubleTimeLevel(level);
		}
	}
	
	/// <summary>
	/// Same charging rules as DeductCoinsMagnet, applied to the coin doubler level.
	/// </summary>
	public void DeductCoinDoubler(int _coins)
	{
		//User has to have atleast 3 coins to deduct his coins.
		if(scoreManager.GetCoins() > 2)
		{
			int price = _coins;
			//deduction of coins e.g:- if user has 300 and magnet requires 2 then 
			//300-2 = 298 is the answer so return 298 coins back to the function for deduction.
			_coins = scoreManager.GetCoins() - _coins; 
			//Make sure deduction from users coin is not below zero
			
			if(_coins >= 0 && GetCoinDoubleTimeLevel() < 5)
			{
				scoreManager.SetCoins(_coins);
				CalculateCoinsForNinthMission(price);
				SaveCoinDoubleLevel(1);
			}
		}
	}
	
	void SetSprintTimeLevel(int level)
	{
		PlayerPrefs.SetInt("SPRINT",level);
	}
	
	public int GetSprintTimeLevel()
	{
		return PlayerPrefs.GetInt("SPRINT");
	}
	
	public void SaveSprintLevel(int level)
	{
		if(level >=0 && GetSprintTimeLevel() < 5)
		{
			level = level + GetSprintTimeLevel();
			SetSprintTimeLevel(level);
		}
	}
	
	/// <summary>
	/// Same charging rules as DeductCoinsMagnet, applied to the sprint level.
	/// </summary>
	public void DeductCoinsSprint(int _coins)
	{
		//User has to have atleast 3 coins to deduct his coins.
		if(scoreManager.GetCoins() > 2)
		{
			int price = _coins;
			//deduction of coins e.g:- if user has 300 and magnet requires 2 then 
			//300-2 = 298 is the answer so return 298 coins back to the function for deduction.
			_coins = scoreManager.GetCoins() - _coins; 
			//Make sure deduction from users coin is not below zero
			
			if(_coins >= 0 && GetSprintTimeLevel() < 5)
			{
				scoreManager.SetCoins(_coins);
				CalculateCoinsForNinthMission(price);
				SaveSprintLevel(1);
			}
		}
	}
	void SetScoreMultiplierTimeLevel(int level)
	{
		PlayerPrefs.SetInt("MULTIPLIER",level);
	}
	
	public int GetScoreMultiplierTimeLevel()
	{
		return PlayerPrefs.GetInt("MULTIPLIER");
	}
	
	public void SaveScoreMultiplierLevel(int level)
	{
		if(level >=0 && GetScoreMultiplierTimeLevel() < 5)
		{
			level = level + GetScoreMultiplierTimeLevel();
			SetScoreMultiplierTimeLevel(level);
		}
	}
	
	/// <summary>
	/// Same charging rules as DeductCoinsMagnet, applied to the score multiplier level.
	/// </summary>
	public void DeductCoinsScoreMultiplier(int _coins)
	{
		//User has to have atleast 3 coins to deduct his coins.
		if(scoreManager.GetCoins() > 2)
		{
			int price = _coins;
			//deduction of coins e.g:- if user has 300 and magnet requires 2 then 
			//300-2 = 298 is the answer so return 298 coins back to the function for deduction.
			_coins = scoreManager.GetCoins() - _coins; 
			//Make sure deduction from users coin is not below zero
			
			if(_coins >= 0 && GetScoreMultiplierTimeLevel() < 5)
			{
				scoreManager.SetCoins(_coins);
				CalculateCoinsForNinthMission(price);

				SaveScoreMultiplierLevel(1);
			}
		}
	}

	/// <summary>
	/// Adds the price paid to "NinthMissionCoin" only while the mission number is 8; spending in
	/// other missions is not counted. For example, 40 stored plus a price of 10 gives 50.
	/// </summary>
	public void CalculateCoinsForNinthMission (int coins)
	{
		if(scoreManager.GetMissionNumber() == 8)
		{
			int totalCoins= PlayerPrefs.GetInt("NinthMissionCoin") + coins;
			PlayerPrefs.SetInt("NinthMissionCoin", totalCoins);
		}
	}
}
