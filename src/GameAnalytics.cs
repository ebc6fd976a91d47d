/*
 * Sends named custom events to Unity Analytics for game starts and ends, menu clicks, ads shown
 * and purchases, and counts games played per day in PlayerPrefs. Each Report method sends one
 * fixed event name. ReportDailyGameCount also reads and writes two PlayerPrefs keys, holding the
 * window start in Unix seconds and the number of games in that window. It sends the count once the
 * window is more than a day old.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class GameAnalytics : MonoBehaviour
{
    /// <summary>
    /// Found with FindObjectOfType on first access and cached; it stays null if no GameAnalytics is
    /// in the scene.
    /// </summary>
    public static GameAnalytics Instance
    {
        get
        {
            if (s_Instance == null)
            {
                s_Instance = FindObjectOfType<GameAnalytics>();
            }
            return s_Instance;
        }
    }
    private static GameAnalytics s_Instance;

	// GAME STARTED
	private static readonly string game_started_survival = "game_started_survival";				// 1

	// GAME OVER
	private static readonly string game_ended_survival   = "game_ended_survival";				// 2

	// GAME STARTED
	private static readonly string game_started_story    = "game_started_story";                 // 3

	// GAME OVER
	private static readonly string game_ended_story      = "game_ended_story";                   // 4

	// DAILY GAME COUNT
	private static readonly string daily_game_count      = "daily_game_finished";                // 5

	// FACEBOOK CLICKED
	private static readonly string open_facebook         = "facebook_clicked";                   // 6

	// MORE APS CLICKED
	private static readonly string open_more             = "more_aps_clicked";                   // 7

	// LEADERBOARD CLICKED
	private static readonly string open_leaderboard      = "leaderboard_clicked";                // 8

	// ACHIEVEMENTS CLICKED
	private static readonly string open_achievements     = "achievements_clicked";               // 9

	// UNITY ADS
	private static readonly string ads_unity             = "unity_ads_shown";                    // 10

	// ADMOB
	private static readonly string ads_admob             = "admob_shown";                        // 11

	// REWARDED ADMOB
	private static readonly string rewarded_ads_admob    = "rewarded_admob_shown";               // 12

	// REWARDED UNITY
	private static readonly string rewarded_ads_unity    = "rewarded_unity_shown";               // 13

    public void ReportSurvivalGameStarted()
	{
		Analytics.CustomEvent(game_started_survival);
	}
    public void ReportSurvivalGameOver()
	{
        Analytics.CustomEvent(game_ended_survival);
    }

    public void ReportStoryGameStarted()
    {
        Analytics.CustomEvent(game_started_story);
    }
    public void ReportStoryGameOver()
    {
        Analytics.CustomEvent(game_ended_story);
    }

	public void ReportMoreAps()
	{
		Analytics.CustomEvent(open_more);
	}

	public void ReportFacebook()
	{
		Analytics.CustomEvent(open_facebook);
	}

	public void ReportAchievementsCheck()
	{
		Analytics.CustomEvent(open_achievements);
	}

	public void ReportLeaderboardCheck()
	{
		Analytics.CustomEvent(open_leaderboard);
	}

	public void ReportAdmobShown()
	{
		Analytics.CustomEvent(ads_admob);
	}

	public void ReportUnityAdsShown()
	{
		Analytics.CustomEvent(ads_unity);
	}

	public void ReportRewardedAdmobShown()
	{
		Analytics.CustomEvent(rewarded_ads_admob);
	}

	public void ReportRewardedUnityAdsShown()
	{
		Analytics.CustomEvent(rewarded_ads_unity);
	}

    /// <summary>
    /// The product string itself becomes the event name, with no prefix, so each product reports as
    /// its own event.
    /// </summary>
    public void ReportIAP(string product)
    {
        Analytics.CustomEvent(product);
    }
    
	private static readonly string DAILY_TIME_PREF  = "dtime";
	private static readonly string DAILY_COUNT_PREF = "dcnt";

	/// <summary>
	/// With no stored time the window start reads 0, so the first call always reports, with a count
	/// of 0, and opens a window. Example: stored 1000 and now 90000 gives 90000 &gt; 87400, so the
	/// count is sent and reset to 0, the time becomes 90000, and then this game counts as 1.
	/// </summary>
	public void ReportDailyGameCount() 
	{
		if (GetDatetime() > GetDailyTime() + 86400)
		{
			Analytics.CustomEvent(daily_game_count, new Dictionary<string, object>
			{
				{ "daily_games", GetDailyPlayCount() }
			});
			PlayerPrefs.SetInt(DAILY_COUNT_PREF, 0);
			PlayerPrefs.SetInt(DAILY_TIME_PREF, GetDatetime());

			// The game that closes the old window is counted after the reset, so it belongs to the
			// new window.
			AddDailyPlayCount();
		} 
		else 
		{
			AddDailyPlayCount();
		}
	}

	private void AddDailyPlayCount()
	{
		int count = GetDailyPlayCount();
		count++;
		PlayerPrefs.SetInt(DAILY_COUNT_PREF, count);
	}
	private int GetDailyPlayCount()
	{
		return PlayerPrefs.GetInt(DAILY_COUNT_PREF, 0);
	}

	public static int GetDatetime() 
	{
		// Whole seconds since the Unix epoch, truncated by the int cast; UtcNow keeps the value
		// independent of the device time zone.
		int since = (int) (DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
		return since;
	}

	private int GetDailyTime() 
	{
		return PlayerPrefs.GetInt(DAILY_TIME_PREF, 0);
	}
}
