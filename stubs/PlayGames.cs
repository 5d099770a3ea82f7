// Stand-in for Google Play Games services; no Play services are here. Connected (a test may set State);
// the best score of each board and the unlocked achievements are kept on this stand-in.
using System.Collections.Generic;
using UnityEngine;

public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTED
}

public static class GooglePlayConnection
{
	public static GPConnectionState State = GPConnectionState.STATE_CONNECTED;

	static GooglePlayConnection()
	{
		Engine.Resetting += () => State = GPConnectionState.STATE_CONNECTED;
	}
}

public class GooglePlayManager
{
	static GooglePlayManager instance;
	public Dictionary<string, long> scores = new Dictionary<string, long>();
	public HashSet<string> achievements = new HashSet<string>();

	static GooglePlayManager()
	{
		Engine.Resetting += () => instance = null;
	}

	public static GooglePlayManager Instance => instance ??= new GooglePlayManager();

	public void ShowLeaderBoardsUI() => Debug.Log("Play Games: leaderboards open");

	public void ShowAchievementsUI() => Debug.Log("Play Games: achievements open");

	public void SubmitScoreById(string leaderboardId, long score)
	{
		if (!scores.TryGetValue(leaderboardId, out long best) || score > best)
		{
			scores[leaderboardId] = score;
		}
		Debug.Log("Play Games: score " + score + " on " + leaderboardId);
	}

	public void UnlockAchievementById(string achievementId)
	{
		achievements.Add(achievementId);
		Debug.Log("Play Games: achievement " + achievementId + " unlocked");
	}
}
