// Stand-ins for the phone services: ads (AdsManager, ReachedPage, RewardType), billing (Purchaser),
// Google Play Games (PlayGameServicesHandler and the GooglePlayGames namespaces) and Facebook
// (FacebookHandler). Plain: each prints what it receives. A rewarded video plays nothing and gives
// nothing, and Purchaser answers unpaid: nothing is granted.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames { }
namespace GooglePlayGames.BasicApi { }

public enum ReachedPage { Menu, InGame, LevelComplete, LevelFail }
public enum RewardType { Coins, Unlock }

/// <summary>Holds the values the scripts read; the host's splash scene sets them.</summary>
public class AdsManager : MonoBehaviour
{
	public class Product { public string id; }

	public static AdsManager Instance;
	public List<int> rateLevels = new List<int>();
	public List<int> shareLevels = new List<int>();
	public string rateMessage = "", shareMessage = "";
	public int rateBonus, shareBonus;
	public float levelCompleteAdDelay, levelFailAdDelay;
	public List<Product> productIds = new List<Product>();
	public readonly List<string> Received = new List<string>();

	void Awake() { Instance = this; }

	void Say(string what)
	{
		Received.Add(what);
		Debug.Log("ads: " + what);
	}

	public void SetStatus(ReachedPage page, int value) { Say("SetStatus " + page); }
	public void SetStatusWithDelay(ReachedPage page, float delay, int value) { Say("SetStatusWithDelay " + page + " " + delay); }
	public void ShowMoreGames() { Say("ShowMoreGames"); }
	public void ShowRewardedVideo(RewardType reward) { Say("ShowRewardedVideo " + reward); }
	public void ShowToast(string message) { Say("ShowToast " + message); }
}

public class Purchaser : MonoBehaviour
{
	public static Purchaser Instance;
	public readonly List<int> Asked = new List<int>();

	void Awake() { Instance = this; }

	public void BuyProductID(int index)
	{
		Asked.Add(index);
		Debug.Log("billing: BuyProductID " + index + ": not paid");
	}
}

public class PlayGameServicesHandler : MonoBehaviour
{
	public static PlayGameServicesHandler Instance;
	public long Lastscore;
	public readonly List<int> Achievements = new List<int>();
	public readonly List<string> Received = new List<string>();

	void Awake() { Instance = this; }

	void Say(string what)
	{
		Received.Add(what);
		Debug.Log("play games: " + what);
	}

	public void PushScoreToLeaderBoard(long score, Action<bool> callback)
	{
		Lastscore = score;
		Say("PushScoreToLeaderBoard " + score);
	}

	public void UnlockAchievement(int number)
	{
		if (!Achievements.Contains(number))
			Achievements.Add(number);
		Say("UnlockAchievement " + number);
	}

	public void ShowLeaderBoard(string id) { Say("ShowLeaderBoard"); }
	public void ShowAcheivements() { Say("ShowAcheivements"); }
}

public class FacebookHandler : MonoBehaviour
{
	public static FacebookHandler Instance;
	public int Shares;

	void Awake() { Instance = this; }

	public void Share()
	{
		Shares++;
		Debug.Log("facebook: Share");
	}
}
