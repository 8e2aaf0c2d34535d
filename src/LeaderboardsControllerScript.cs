/*
 * Keeps one persistent instance that reports the locally saved best score to a Google Play Games
 * leaderboard. Start activates Play Games as the Social provider used by later calls.
 * LogInAndUpdateLeaderboardsData signs in first when needed, showing the main menu's loading panel
 * meanwhile, then reports the score and optionally opens the leaderboard UI.
 * IfLoggedInUpdateLeaderboardsScore reports silently, and only for an already signed-in user.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class LeaderboardsControllerScript : MonoBehaviour
{

    /// <summary>
    /// Static handle for other scripts; Awake sets it to the first instance that wakes.
    /// </summary>
    public static LeaderboardsControllerScript instance;

    string playerPrefsBestScore = "prefsBestScore";

    private const string LEADERBOARDS_SCORE = "LEADERBOARD_ID_PLACEHOLDER";

    void Awake()
    {
        // A later copy, such as one from a reloaded scene, destroys itself so only one survives
        // scene loads.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        PlayGamesPlatform.Activate();
    }

    public void LogInAndUpdateLeaderboardsData(bool shouldShowUI)
    {
        if (Social.localUser.authenticated)
        {
            if (shouldShowUI)
            {
                // GetInt returns 0 when no best score was saved, so 0 is reported then.
                UpdateLeaderboardsScoreAndShowUI(PlayerPrefs.GetInt(playerPrefsBestScore));
            }
            else if (!shouldShowUI)
            {
                UpdateLeaderboardsScoreButDoNotShowUI(PlayerPrefs.GetInt(playerPrefsBestScore));
            }
        }
        else if (!Social.localUser.authenticated)
        {
            MainMenuController_Script.instance.ShowLoadingPanel();
            // The callback runs later; the panel hides on success or failure, and a failed sign-in
            // reports nothing.
            Social.localUser.Authenticate((bool success) =>
            {
                MainMenuController_Script.instance.HideLoadingPanel();
                    // handle success or failure
                    if (success)
                {
                    if (shouldShowUI)
                    {
                        UpdateLeaderboardsScoreAndShowUI(PlayerPrefs.GetInt(playerPrefsBestScore));
                    }
                    else if (!shouldShowUI)
                    {
                        UpdateLeaderboardsScoreButDoNotShowUI(PlayerPrefs.GetInt(playerPrefsBestScore));
                    }
                }
            });
        }
    }

    public void IfLoggedInUpdateLeaderboardsScore()
    {
        if (Social.localUser.authenticated)
        {
            UpdateLeaderboardsScoreButDoNotShowUI(PlayerPrefs.GetInt(playerPrefsBestScore));
        }
    }

    void UpdateLeaderboardsScoreAndShowUI(int score)
    {
        // The leaderboard UI opens whether or not the report succeeded.
        Social.ReportScore(score, LEADERBOARDS_SCORE, (bool success) =>
        {
            if (success)
            {
                ShowLeaderboardsUi();
            }
            else
            {
                ShowLeaderboardsUi();
            }
        });
    }


    void ShowLeaderboardsUi()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(LEADERBOARDS_SCORE);
    }

    void UpdateLeaderboardsScoreButDoNotShowUI(int score)
    {
        // The report result is ignored.
        Social.ReportScore(score, LEADERBOARDS_SCORE, (bool success) =>
        {
        });
    }
}
